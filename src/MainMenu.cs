/*
 * Raycasts the first touch into 2D colliders to drive the menu buttons. A touch that begins on a
 * button grays its sprite, and a cancel or end restores white. An end also acts on the sprite's
 * object name: it loads the level select scene, saves prefs and quits, opens store pages, or opens
 * a share dialog.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	Ray touchRay;
	RaycastHit2D hit;

	public string AppID = "YOUR_FACEBOOK_APP_ID";
	public string Link = "https://play.google.com/store/apps/details?id=com.PriraRia.DanboSurvivor";
	public string Name = "Danbo-Survivor";
	public string Caption = "I just played this fun game. Play with me friends!";
	public string Description = "Play Danbo-Survivor and have fun!";

	void Update ()
	{
		if (Input.touchCount > 0) {
			touchRay = Camera.main.ScreenPointToRay (Input.GetTouch (0).position);
			hit = Physics2D.Raycast (touchRay.origin, touchRay.direction);

			// Each phase is tested against whatever collider lies under the finger in that frame,
			// so a touch that begins elsewhere still acts if it ends on a button.
			if (hit.collider != null) {
				if (Input.GetTouch (0).phase == TouchPhase.Began) {
					SpriteRenderer button = hit.collider.gameObject.GetComponent <SpriteRenderer>();
					button.color = Color.gray;
				} else if (Input.GetTouch (0).phase == TouchPhase.Canceled) {
					SpriteRenderer button = hit.collider.gameObject.GetComponent <SpriteRenderer>();
					button.color = Color.white;


				} else if (Input.GetTouch (0).phase == TouchPhase.Ended) {
					SpriteRenderer button = hit.collider.gameObject.GetComponent <SpriteRenderer>();
					button.color = Color.white;

					if (button.name == "play-button") {
						Application.LoadLevel ("levelselect");
					} 

					if (button.name == "quit-button") {
						PlayerPrefs.Save();
						Application.Quit ();//"exit" menu option states to quit game
					} 

					if (button.name == "rate-button") {
						Application.OpenURL ("market://details?id=com.PriraRia.DanboSurvivor");//opens this link in browser which will give rate pop up

					} 

					if (button.name == "more-games-button") {
						Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Developer");

					}
					if(button.name == "share") {
						ShareFB();

					}

				}
			}
		}
	}

	void ShareFB(){
		// Builds a feed dialog address from the public fields. ReplaceSpace turns each space into
		// %20, so "Play with me" becomes "Play%20with%20me".
		Application.OpenURL("https://www.facebook.com/dialog/feed?app_id="+AppID
		                     +"&link="+Link
		                     +"&name="+ReplaceSpace(Name)
		                     +"&caption="+ReplaceSpace(Caption)
		                     +"&description="+ReplaceSpace(Description)
		                     +"&redirect_uri=https://facebook.com/");
	}

	string ReplaceSpace(string val){
		return val.Replace (" ", "%20");
	}
}
