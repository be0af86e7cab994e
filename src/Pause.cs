/*
 * Shows a pause button, and when a touch ends on it, freezes time and opens the pause menu. While
 * paused, releasing on resume clears the flag, and the next frame's else branch hides the menu,
 * shows the button and restores time. Releasing on main menu adds the player's score to the saved
 * unlock points and loads the main menu scene.
 */
using UnityEngine;

public class Pause : MonoBehaviour
{
	GUITexture pause;
	GUITexture resume;
	GUITexture mainMenu;
	GameObject pauseMenu;


	public bool paused;

	void Start ()
	{
		pause = GameObject.Find ("pause-button").GetComponent <GUITexture>();
		resume= GameObject.Find ("resume-button").GetComponent <GUITexture>();
		mainMenu = GameObject.Find ("main-menu-button").GetComponent <GUITexture>();
		pauseMenu = GameObject.Find ("pause-menu");

		// Places the 100-pixel button with its top right corner at the screen centre, for example
		// at (540, 260) on a 1280 by 720 screen.
		pause.pixelInset = new Rect (Screen.width / 2 - 100, Screen.height / 2 - 100, 100, 100);

		pauseMenu.SetActive(false);
	}

	void Update ()
	{
		if (Input.touchCount > 0) {
			if (pause.HitTest (Input.GetTouch (0).position)) {

				if (Input.GetTouch (0).phase == TouchPhase.Ended) {
					paused = true;			
					pauseMenu.SetActive(true);
					pause.gameObject.SetActive(false);
					Time.timeScale = 0;
				}
			}
		}

		if (paused) {
			if (Input.touchCount > 0) {
				if (resume.HitTest (Input.GetTouch (0).position)) {
					if (Input.GetTouch (0).phase == TouchPhase.Began) {
						resume.color = new Color (0.5f, 0.5f, 0.5f, 0.25f);			
					}
					if (Input.GetTouch (0).phase == TouchPhase.Ended || Input.GetTouch (0).phase == TouchPhase.Canceled) {
						resume.color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
						paused = false;

					}
				}
				if (mainMenu.HitTest (Input.GetTouch (0).position)) {
					if (Input.GetTouch (0).phase == TouchPhase.Began) {
						mainMenu.color = new Color (0.5f, 0.5f, 0.5f, 0.25f);		
					}
					if (Input.GetTouch (0).phase == TouchPhase.Ended) {

						DanboHealth danboHealth = GameObject.Find("danbo").GetComponent <DanboHealth>();
						PlayerPrefs.SetInt("unlockPoint", PlayerPrefs.GetInt("unlockPoint") + danboHealth.score);
						PlayerPrefs.Save();

						Application.LoadLevel("mainmenu");
					}
					if (Input.GetTouch (0).phase == TouchPhase.Canceled) {
						mainMenu.color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
					}
				}
			}
		} else {
			pauseMenu.SetActive(false);
			pause.gameObject.SetActive(true);
			Time.timeScale = 1;
		}
	}
}
