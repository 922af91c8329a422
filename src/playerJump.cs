/*
 * Moves the player and camera right at a speed scaled by level, sets an upward velocity on click
 * or space, and kills the player on touching a wall or leaving the vertical bounds. The static
 * flags isAlive and gameOverCutscene stop movement and let the death sequence start once: gray the
 * sprite, wait two seconds, load Title.
 */
using UnityEngine;
using System.Collections;

public class playerJump : MonoBehaviour
{
    public Rigidbody2D rb;
    public GameObject cam;
    private AudioSource sfx_dames;
	public float speed = 0.08f;
	public static bool isAlive  = true;
    public static bool gameOverCutscene = false;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        cam = GameObject.Find("/Player/Camera");
        sfx_dames = GameObject.Find("/sfx_dames").GetComponent<AudioSource>();
    }

	void FixedUpdate()
	{
		int levelSpeed = levels.currentLevel;
		// Level is capped at 5, so with the default speed the step per physics tick tops out at
		// 0.4.
		if (levelSpeed > 5) {
			levelSpeed = 5;
		}
		if (isAlive) {
			rb.transform.Translate(new Vector2(speed * levelSpeed, 0));
			cam.transform.Translate(new Vector2(speed * levelSpeed, 0));
		}
	}

	// Update is called once per frame
    void Update()
    {
		if (isAlive && (Input.GetMouseButtonDown(0) || Input.GetKeyDown("space")) ) {
            rb.velocity = new Vector2(rb.velocity.x, 11f);
            sfx_dames.PlayDelayed(0);
        }

	    // && binds before ||, so the lower bound of -8 is checked even after the cutscene starts;
	    // KillPlayer then only re-grays the sprite.
	    if (!gameOverCutscene && rb.transform.localPosition.y > 14 || rb.transform.localPosition.y < -8) {
	    	KillPlayer();
	    }

	    if (transform.position.x > generateLevel.lastWall + 2) {
	    	Debug.Log("rendu au boss");
	    }
	}

	void OnCollisionEnter2D(Collision2D collision)
    {
    	if (isAlive && collision.gameObject.tag == "Wall") {
        	KillPlayer();
    	}
    }

    void KillPlayer()
    {
    	isAlive = false;
        GetComponent<SpriteRenderer> ().color = new Color (0.4f, 0.4f, 0.4f, 1f);
        if (!gameOverCutscene) {
            StartCoroutine("KillPlayerAnimation");
        }
    }

    IEnumerator KillPlayerAnimation()
    {
        gameOverCutscene = true;

        yield return new WaitForSeconds(2);
        UnityEngine.SceneManagement.SceneManager.LoadScene("Title");
    }
}
