/*
 * Grants twelve weapon upgrades, at most one per frame, as the score on the danbo object passes
 * each entry of a rising threshold table. Each upgrade changes SwitchWeapon's stats or raises its
 * maxGunId and shows a GUIText message, which Update's second step fades out.
 */
using UnityEngine;

public class UpgrageLv4 : MonoBehaviour {
	
	DanboHealth score;
	SwitchWeapon weaponInfo;
	/// <summary>
	/// Next upgrade to grant; it starts at 0 and is bumped once per granted upgrade.
	/// </summary>
	int i;
	
	/// <summary>
	/// Ascending score thresholds, one per upgrade index 0 to 11.
	/// </summary>
	int[] upgrageScore =new int[12];

	// Use this for initialization
	void Start () {
		// Update reads both of these every frame, so the objects named here must exist at Start.
		score=GameObject.Find("danbo").GetComponent<DanboHealth>();
		weaponInfo=GameObject.Find("SwitchWeapon").GetComponent<SwitchWeapon>();
		upgrageScore[0]=4;
		upgrageScore[1]=10;
		upgrageScore[2]=15;
		upgrageScore[3]=25;
		upgrageScore[4]=40;
		upgrageScore[5]=60;
		upgrageScore[6]=75;
		upgrageScore[7]=100;
		upgrageScore[8]=130;
		upgrageScore[9]=170;
		upgrageScore[10]=200;
		upgrageScore[11]=240;	
	}
	
	// Update is called once per frame
	void Update () {
		NextUpgrage();
		FadeUpgrageText();
	}
	/// <summary>
	/// The bound test runs before indexing, so i = 12 stops all further upgrades without reading
	/// past the table. A score of 50 with i at 0 unlocks upgrades 0 to 4 over five consecutive
	/// frames.
	/// </summary>
	void NextUpgrage(){
	//upgrages lv4
		if (i <= 11 && score.score >= upgrageScore[i])
		{
			if (i == 0)
			{
				this.GetComponent<GUIText>().text = "[1/11]Upgrage: Pistol x2 damage";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				// Multiplies the current value, so repeating this branch would stack; the i
				// increment prevents that.
				weaponInfo.damage[0] = weaponInfo.damage[0] * 2;
			}
			else if (i == 1)
			{
				this.GetComponent<GUIText>().text = "[2/11]Upgrage: Pistol x1.5 faster fire";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.fireRate[0] = weaponInfo.fireRate[0] / 1.5f;
			}
			else if (i == 2)
			{
				this.GetComponent<GUIText>().text = "[3/11]Upgrage: Shotgun";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				// Unlock upgrades add one to maxGunId instead of changing a stat.
				weaponInfo.maxGunId += 1;
			}	
			else if (i == 3)
			{
				this.GetComponent<GUIText>().text = "[4/11]Upgrage: Pistol accuracy";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.accuracy[0] = 0.1f;
			}
			else if (i == 4)
			{
				this.GetComponent<GUIText>().text = "[5/11]Upgrage: Shotgun more ammo";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.maxAmmo[1] = 20;
			}
			else if (i == 5)
			{
				this.GetComponent<GUIText>().text = "[6/11]Upgrage: Shotgun spread shot";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.accuracy[1] = 0.6f;
			}
			else if (i == 6)
			{
				this.GetComponent<GUIText>().text = "[7/11]Upgrage: Shotgun faster fire";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.fireRate[1] = weaponInfo.fireRate[1] / 2f;
			}
			else if (i == 7)
			{
				this.GetComponent<GUIText>().text = "Upgrage: Shotgun more damage";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				// Sets a fixed value rather than scaling, so it replaces whatever earlier changes
				// left in that slot.
				weaponInfo.damage[1] = 60;
			}
			else if (i == 8)
			{
				this.GetComponent<GUIText>().text = "[8/11]Upgrage: Flame thrower";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.maxGunId += 1;
			}	
			else if (i == 9)
			{
				this.GetComponent<GUIText>().text = "[9/11]Upgrage: Flame thrower long range";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.range[2] = 6;
			}
			else if (i == 10)
			{
				this.GetComponent<GUIText>().text = "[10/11]Upgrage: Flame thrower more ammo";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.maxAmmo[2] = 50;
			}
			else if (i == 11)
			{
				this.GetComponent<GUIText>().text = "[11/11]Upgrage: Grenade";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.maxGunId += 1;
			}
		// Only reached when the threshold was met, keeping upgrades in order.
		i += 1;
		}
	}

	/// <summary>
	/// Above alpha 0.25, lerping toward 0 by 0.5 * deltaTime keeps about 99% per frame at deltaTime
	/// 0.02. Below that, alpha is forced to 0 so the fade ends cleanly.
	/// </summary>
	void FadeUpgrageText()
	{
		if (GetComponent<GUIText>().color.a > 0.25f)
		{
			float fadeAlpha = Mathf.Lerp(GetComponent<GUIText>().color.a, 0.0f, 0.5f * Time.deltaTime);
			GetComponent<GUIText>().color = new Color(255, 255, 255, fadeAlpha);
		}
		else
		{
			GetComponent<GUIText>().color = new Color(255, 255, 255, 0);
		}
	}
}
