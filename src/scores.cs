 using UnityEngine;
using UnityEngine.UI;

public class scores : MonoBehaviour
{
	public static int score = 0;
	public static int half = 0;

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void FixedUpdate()
	{
		if (playerJump.isAlive) {
			// One point is added every second physics step while alive.
			half++;
			if (half >= 2) {
				score++;
				half = 0;
			}

			Text scoreText = GetComponent<Text>();
			scoreText.text = "Score\n" + score;
		}
	}
}
