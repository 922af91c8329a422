/*
 * Holds the current level statically and writes it into the UI text found by scene path.
 */
using UnityEngine;
using UnityEngine.UI;

public class levels : MonoBehaviour
{
    public static int currentLevel = 1;

    public static void ChangeLevel(int level)
    {
	    currentLevel = level;
        var levelText = GameObject.Find("/UI/CurrentLevel/Text").GetComponent<Text>();
        levelText.text = "Level " + level;
    }
}
