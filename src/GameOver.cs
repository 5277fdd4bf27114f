/*
 * Game-over screen: Start loops gameOverMusic, and OnGUI draws the title and two buttons that both
 * load LevelManager.main_menu.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {
    public GUISkin guiSkin;
    public AudioClip gameOverMusic;

	void Start () {
        audio.loop = true;
        audio.clip = gameOverMusic;
        audio.Play();
	}

    void OnGUI()
    {
        GUI.skin = guiSkin;
        GUI.Label(new Rect(0, 30, Screen.width, 200), "Game Over", "GameOver");
        // Each button is a centred third of the screen wide and 100 pixels tall; the two are
        // stacked in the bottom 200 pixels.
        if (GUI.Button(new Rect(Screen.width / 3, Screen.height - 200, Screen.width / 3, 100), "Try Again", "MButton"))
        {
            Application.LoadLevel(LevelManager.main_menu); 
        }
        if (GUI.Button(new Rect(Screen.width / 3, Screen.height - 100, Screen.width / 3, 100), "Main Menu", "MButton"))
        {
            Application.LoadLevel(LevelManager.main_menu); 
        }
    }
}
