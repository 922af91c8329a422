/*
 * Spawns pairs of wall prefabs when the scene starts. Each pair gets a random height kept at least
 * 1 unit from the previous pair, and the x of the last pair is stored in a static that playerJump
 * compares against.
 */
using UnityEngine;

public class generateLevel : MonoBehaviour
{
	public int stageLength = 18;
	public int spaceBetweenWall = 12;
	public static float lastWall;

	public Transform MapParent;
	public Transform prefab;

	void Start()
	{
	 	float previousWallY = 0f;
		// Runs stageLength × level + level² + 1 times; level 1 with the default 18 gives 20 pairs.
		for (int i = 0; i <= stageLength * levels.currentLevel + levels.currentLevel * levels.currentLevel; i++) {
			float YPositionWall = Random.Range(0, 4.5f);

			if (Mathf.Abs(YPositionWall - previousWallY) < 1)	{
				if (YPositionWall < 2.5) {
					YPositionWall = Random.Range(3f, 4.5f);
				} else {
					YPositionWall = Random.Range(0f, 1f);
				}
			}

			// Pairs are spaceBetweenWall/2 apart (6 units by default), and the two walls of a pair
			// are always 24 units apart vertically.
			Transform wallDownTransform = Instantiate (prefab, new Vector3 (
				i * spaceBetweenWall / 2f,
				YPositionWall - 37,
				0),
			Quaternion.identity);
			Transform wallUpTransform   = Instantiate (prefab, new Vector3 (
				i * spaceBetweenWall / 2f,
				YPositionWall - 61,
				0),
			Quaternion.identity);

			wallDownTransform.transform.parent = MapParent;
			wallUpTransform.transform.parent = MapParent;

			lastWall = wallDownTransform.transform.position.x;
			previousWallY = YPositionWall;	
		}
	}
}
