using System.Runtime.CompilerServices;
using UnityEngine;

public class GameOver : MonoBehaviour
{

	private void Start()
	{
		this.mainMenu = GameObject.Find("gameover-mainmenu").GetComponent<GUITexture>();
		this.gameOver = GameObject.Find("game-over").GetComponent<GUITexture>();
		this.score = GameObject.Find("danbo").GetComponent<DanboHealth>();
		// Insets are offsets from the object's screen anchor; negative half widths center both
		// images horizontally.
		this.gameOver.pixelInset = new Rect(-256f, 70f, 512f, 128f);
		this.mainMenu.pixelInset = new Rect(-64f, -200f, 128f, 64f);
	}

	private void Update()
	{
		bool flag = Input.touchCount > 0;
		if (flag)
		{
			// Touch down on the button dims it to half alpha, release on it saves and leaves, and
			// cancel restores it.
			bool flag2 = this.mainMenu.HitTest(Input.GetTouch(0).position) && Input.GetTouch(0).phase == TouchPhase.Began;
			if (flag2)
			{
				this.mainMenu.color = new Color(1f, 1f, 1f, 0.5f);
			}
			else
			{
				bool flag3 = this.mainMenu.HitTest(Input.GetTouch(0).position) && Input.GetTouch(0).phase == TouchPhase.Ended;
				if (flag3)
				{
					// Kills add to the saved unlockPoint total, which reads as 0 when absent, and
					// are saved before the menu scene loads.
					PlayerPrefs.SetInt("unlockPoint", PlayerPrefs.GetInt("unlockPoint") + this.score.score);
					PlayerPrefs.Save();
					Application.LoadLevel("mainmenu");
				}
				else
				{
					bool flag4 = this.mainMenu.HitTest(Input.GetTouch(0).position) && Input.GetTouch(0).phase == TouchPhase.Canceled;
					if (flag4)
					{
						this.mainMenu.color = new Color(1f, 1f, 1f, 1f);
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
