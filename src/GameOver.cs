/*
 * Runs the game-over screen: it positions the title and main-menu textures, shows the hero's kill
 * count, and handles touches on the main-menu button. A touch that ends on the button adds this
 * round's score to the stored unlockPoint total, saves it and loads the mainmenu scene.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{

	private void Start()
	{
		this.mainMenu = GameObject.Find("gameover-mainmenu").GetComponent<GUITexture>();
		this.gameOver = GameObject.Find("game-over").GetComponent<GUITexture>();
		this.score = GameObject.Find("danbo").GetComponent<DanboHealth>();
		this.gameOver.pixelInset = new Rect(-256f, 70f, 512f, 128f);
		this.mainMenu.pixelInset = new Rect(-64f, -200f, 128f, 64f);
	}

	private void Update()
	{
		if (Input.touchCount > 0)
		{
			// Only the first touch is checked; a touch that begins on the button dims it to half
			// alpha, and a cancelled touch restores white.
			if (this.mainMenu.HitTest(Input.GetTouch(0).position) && Input.GetTouch(0).phase == TouchPhase.Began)
			{
				this.mainMenu.color = new Color(1f, 1f, 1f, 0.5f);
			}
			else
			{
				if (this.mainMenu.HitTest(Input.GetTouch(0).position) && Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					// GetInt returns 0 for a missing key, so the first saved game stores just this
					// score.
					PlayerPrefs.SetInt("unlockPoint", PlayerPrefs.GetInt("unlockPoint") + this.score.score);
					PlayerPrefs.Save();
					Application.LoadLevel("mainmenu");
				}
				else
				{
					if (this.mainMenu.HitTest(Input.GetTouch(0).position) && Input.GetTouch(0).phase == TouchPhase.Canceled)
					{
						this.mainMenu.color = Color.white;
					}
				}
			}
		}
		base.GetComponent<GUIText>().text = "You killed: " + this.score.score.ToString();
	}

	private GUITexture mainMenu;

	private GUITexture gameOver;

	private DanboHealth score;
}
