/*
 * Grants twenty-one weapon upgrades in table order as the score on the danbo object reaches each
 * rising threshold. The score object and SwitchWeapon are cached in Start alongside the threshold
 * table. Every frame, NextUpgrade applies at most one upgrade, either adding one to maxGunId or
 * writing a stat into SwitchWeapon's arrays, and resets the GUIText message to visible.
 * FadeUpgrageText then dims that message on this and later frames. The counter i is the only state
 * linking frames.
 */
using UnityEngine;

public class UpgrageLv5 : MonoBehaviour {
	
	DanboHealth score;
	SwitchWeapon weaponInfo;
	/// <summary>
	/// Index of the next pending upgrade, from 0; once it reaches 21 the script stops granting.
	/// </summary>
	int i;
	
	/// <summary>
	/// Thresholds for upgrades 0 to 20, strictly ascending from 4 to 500.
	/// </summary>
	int[] upgrageScore =new int[21];

	// Use this for initialization
	void Start () {
		// Lookups by object name; Update dereferences both each frame, so the objects must be in
		// the scene when Start runs.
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
		upgrageScore[12]=280;
		upgrageScore[13]=320;
		upgrageScore[14]=350;
		upgrageScore[15]=380;
		upgrageScore[16]=400;
		upgrageScore[17]=430;
		upgrageScore[18]=450;
		upgrageScore[19]=470;
		upgrageScore[20]=500;
	}
	
	// Update is called once per frame
	void Update () {
		NextUpgrage();
		FadeUpgrageText();
	}
	/// <summary>
	/// Checks i &lt;= 20 before reading upgrageScore[i], which keeps the index in range. A single
	/// call grants one upgrade, so a score of 100 reached with i at 0 unlocks upgrades 0 to 7 over
	/// eight frames.
	/// </summary>
	void NextUpgrage(){
	//upgrages lv5
		if (i <= 20 && score.score >= upgrageScore[i])
		{
			if (i == 0)
			{
				this.GetComponent<GUIText>().text = "[1/21]Upgrage: Pistol x2 damage";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				// Doubles whatever the pistol slot holds now; since i moves on afterwards, this
				// happens once.
				weaponInfo.damage[0] = weaponInfo.damage[0] * 2;
			}
			else if (i == 1)
			{
				this.GetComponent<GUIText>().text = "[2/21]Upgrage: Pistol x1.5 faster fire";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				// Division lowers the stored value, e.g. 0.3 becomes 0.2.
				weaponInfo.fireRate[0] = weaponInfo.fireRate[0] / 1.5f;
			}
			else if (i == 2)
			{
				this.GetComponent<GUIText>().text = "[3/21]Upgrage: AK 47";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				// Weapon unlocks raise maxGunId by one each; this table contains seven of them.
				weaponInfo.maxGunId += 1;
			}	
			else if (i == 3)
			{
				this.GetComponent<GUIText>().text = "[4/21]Upgrage: Pistol accuracy";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.accuracy[0] = 0.1f;
			}
			else if (i == 4)
			{
				this.GetComponent<GUIText>().text = "[5/21]Upgrage: AK 47 more ammo";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				// Fixed assignments overwrite the slot's value rather than scaling it, so they do
				// not compound.
				weaponInfo.maxAmmo[1] = 60;
			}
			else if (i == 5)
			{
				this.GetComponent<GUIText>().text = "[6/21]Upgrage: Ak 47 2x damage";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.damage[1] = weaponInfo.damage[1]*2;
			}
			else if (i == 6)
			{
				this.GetComponent<GUIText>().text = "[7/21]Upgrage: Shotgun";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.maxGunId += 1;
			}	
			else if (i == 7)
			{
				this.GetComponent<GUIText>().text = "[8/21]Upgrage: Shotgun more damage";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				// Replaces the current value with 60, whatever earlier steps set.
				weaponInfo.damage[2] = 60;
			}
			else if (i == 8)
			{
				this.GetComponent<GUIText>().text = "[9/21]]Upgrage: Shotgun long range";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.range[2] = 15;
			}
			else if (i == 9)
			{
				this.GetComponent<GUIText>().text = "[10/21]Upgrage: Shotgun more ammo";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.maxAmmo[2] = 30;
			}
			else if (i == 10)
			{
				this.GetComponent<GUIText>().text = "[11/21]Upgrage: Sniper Rifle";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.maxGunId += 1;
			}
			else if (i == 11)
			{
				this.GetComponent<GUIText>().text = "[12/21]Upgrage: Grenade";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.maxGunId += 1;
			}
			else if (i == 12)
			{
				this.GetComponent<GUIText>().text = "[13/21]Upgrage: Sniper Rifle more ammo";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.maxAmmo[3] = 30;
			}
			else if (i == 13)
			{
				this.GetComponent<GUIText>().text = "[14/21]Upgrage: Flame Thrower";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.maxGunId += 1;
			}
			else if (i == 14)
			{
				this.GetComponent<GUIText>().text = "[15/21]Upgrage: Flame Thrower long range";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.range[5] = 6;
			}
			else if (i == 15)
			{
				this.GetComponent<GUIText>().text = "[16/21]Upgrage: Flame Thrower more ammo";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.maxAmmo[5] = 90;
			}
			else if (i == 16)
			{
				this.GetComponent<GUIText>().text = "[17/21]Upgrage: Flame Thrower more ammo";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.maxAmmo[5] = 90;
			}
			else if (i == 17)
			{
				this.GetComponent<GUIText>().text = "[18/21]Upgrage: Mine";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.maxGunId += 1;
			}
			else if (i == 18)
			{
				this.GetComponent<GUIText>().text = "[19/21]Upgrage: Mine more ammo";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.maxAmmo[6] = 20;
			}
			else if (i == 19)
			{
				this.GetComponent<GUIText>().text = "[20/21]Upgrage: Gatling Gun";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.maxGunId += 1;
			}
			else if (i == 20)
			{
				this.GetComponent<GUIText>().text = "[21/21]Upgrage: Gatling Gun more ammo";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.maxAmmo[7] = 300;
			}
		// The increment sits inside the threshold check, so no upgrade is skipped or applied
		// twice.
		i += 1;
		}
	}

	/// <summary>
	/// Alpha above 0.25 is lerped toward 0 by a factor of 0.5 * deltaTime, e.g. 1.0 becomes 0.99 at
	/// deltaTime 0.02. Anything at or below 0.25 is set to 0, hiding the text completely.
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
