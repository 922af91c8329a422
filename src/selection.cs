using UnityEngine;

public class selection : MonoBehaviour
{
	public int choice = 1 ; // basic start of arrow in selection between Play and Credits

	// Use this for initialization
	void Start()
	{

    }

    public void selectionClick(int choice)
	{
		// Statics persist across scenes, so only choice 1 resets them before loading Level.
		if (choice == 1) {
			playerJump.isAlive = true;
			playerJump.gameOverCutscene = false;
			levels.currentLevel = 1;
			generateLevel.lastWall = 0;
			scores.score = 0;
			scores.half = 0;
			UnityEngine.SceneManagement.SceneManager.LoadScene("Level");
		}
	}
}
