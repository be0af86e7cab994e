/*
 * Reads the saved unlock points, creating them as zero if absent, and shows the total. It unlocks
 * levels 3 to 5 by removing each lock overlay and enabling its collider when the points exceed
 * 200, 500 or 900. Touching a level image grays it and records its name. Releasing on the start
 * button loads that scene, and the back button returns to the main menu.
 */
using UnityEngine;

public class SelectLevel : MonoBehaviour
{
	int unlocked;
	int[] unlockPoint = new int [3];

	GUIText unlockGUI;
	GameObject locked;
	string selected;

	void Start ()
	{
		unlockPoint [0] = 200;
		unlockPoint [1] = 500;
		unlockPoint [2] = 900;

		if (!PlayerPrefs.HasKey ("unlockPoint")) {
			PlayerPrefs.SetInt ("unlockPoint", 0);
			PlayerPrefs.Save();
		}

		unlockGUI = GameObject.Find ("unlock-score").GetComponent <GUIText>();
		unlockGUI.pixelOffset = new Vector2 (-Screen.width / 2 + 5, Screen.height / 2 - 80);

		unlockGUI.text = "Unlock Score: " + (PlayerPrefs.GetInt ("unlockPoint")).ToString ();

		for (int i=0; i<=2; i++) {
			// The thresholds are strict: 500 points unlock lv3 but not lv4, which needs 501.
			if (PlayerPrefs.GetInt ("unlockPoint") > unlockPoint [i]) {
				Destroy (GameObject.Find ("unlock-lv" + (i + 3).ToString ()));
				locked = GameObject.Find ("lv" + (i + 3).ToString ());
				locked.GetComponent <BoxCollider2D>().enabled = true;
			}
		}

	}

	void Update ()
	{
		if (Input.touchCount > 0) {
			Ray touchRay = Camera.main.ScreenPointToRay (Input.GetTouch (0).position);
			
			RaycastHit2D hit = Physics2D.Raycast (touchRay.origin, touchRay.direction);

			
			if(hit.collider != null && hit.collider.gameObject.tag == "button") {
				
				if(Input.GetTouch(0).phase == TouchPhase.Began)					
				{	
					SpriteRenderer button = hit.collider.gameObject.GetComponent<SpriteRenderer>();
					button.color = Color.gray;
				}
				else if(Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					
					SpriteRenderer button = hit.collider.gameObject.GetComponent<SpriteRenderer>();
					button.color = Color.white;
					
					// Start does nothing until a level image has been touched, because selected is
					// unset before then.
					if (button.name == "start-button" && !string.IsNullOrEmpty (selected)) {
						Application.LoadLevel (selected);
					} 

					if(button.name == "back-button") {
						Application.LoadLevel ("mainmenu");
					}
					
				}
				
			}

			if(hit.collider != null && hit.collider.gameObject.tag == "level-image") {

				
				if(Input.GetTouch(0).phase == TouchPhase.Began)					
				{			
					// All five sprites, lv1 to lv5, are reset to white first, so only the latest
					// choice stays gray.
					for(int i=0;i<=4;i++){
						SpriteRenderer lv = GameObject.Find ("lv" + (i+1).ToString()).GetComponent<SpriteRenderer>();
						lv.color = Color.white;
					}
					hit.collider.gameObject.GetComponent<SpriteRenderer>().color = Color.gray;
					selected = hit.collider.gameObject.name;

				}
			}
		}
	}
}
