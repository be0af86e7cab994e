/*
 * Draws a health bar: a frame texture placed at fixed screen offsets, with the "blood" texture on
 * top whose width follows the hero's health each frame.
 */
using UnityEngine;


public class BloodBar : MonoBehaviour
{
	private void Start()
	{
		this.blood = GameObject.Find("blood").GetComponent<GUITexture>();
		this.hp = GameObject.Find("danbo").GetComponent<DanboHealth>();
		base.GetComponent<GUITexture>().pixelInset = new Rect(-Screen.width / 2, Screen.height / 2 - 32, 256f, 32f);
		this.blood.pixelInset = base.GetComponent<GUITexture>().pixelInset;
	}

	private void Update()
	{
		// Integer math sets the width: health 50 gives 256*50/100 = 128 pixels, and health 100
		// fills all 256.
		this.blood.pixelInset = new Rect(this.blood.pixelInset.x, this.blood.pixelInset.y, 256 * this.hp.health / 100, 32f);
	}

	private GUITexture blood;

	private DanboHealth hp;
}
