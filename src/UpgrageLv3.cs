/*
 * Grants sixteen weapon upgrades in a fixed order as the score held on the danbo object passes
 * rising thresholds. Start caches the score holder and SwitchWeapon and fills the threshold table.
 * Each frame, Update first tries the next upgrade and then fades the announcement text. An upgrade
 * either writes into SwitchWeapon's damage, fireRate, accuracy, maxAmmo or range arrays, or adds
 * one to its maxGunId.
 */
using UnityEngine;

public class UpgrageLv3 : MonoBehaviour {
	
	DanboHealth score;
	SwitchWeapon weaponInfo;
	/// <summary>
	/// Index of the next upgrade to grant; it starts at 0 and only increases, so each upgrade
	/// applies once.
	/// </summary>
	int i;
	
	/// <summary>
	/// Score needed for upgrade i; the values ascend, so upgrades unlock in table order.
	/// </summary>
	int[] upgrageScore =new int[16];

	// Use this for initialization
	void Start () {
		// Both lookups go by object name, and Update dereferences these every frame, so the named
		// objects must exist when Start runs.
		score=GameObject.Find("danbo").GetComponent<DanboHealth>();
		weaponInfo=GameObject.Find("SwitchWeapon").GetComponent<SwitchWeapon>();
		upgrageScore[0]=4;
		upgrageScore[1]=10;
		upgrageScore[2]=15;
		upgrageScore[3]=25;
		upgrageScore[4]=40;
		upgrageScore[5]=50;
		upgrageScore[6]=65;
		upgrageScore[7]=80;
		upgrageScore[8]=100;
		upgrageScore[9]=115;
		upgrageScore[10]=130;
		upgrageScore[11]=150;
		upgrageScore[12]=170;
		upgrageScore[13]=190;
		upgrageScore[14]=200;
		upgrageScore[15]=220;
	
	}
	
	// Update is called once per frame
	void Update () {
		NextUpgrage();
		FadeUpgrageText();
	}
	/// <summary>
	/// Grants at most one upgrade per frame. The i &lt;= 15 test comes first, so upgrageScore is
	/// never read past its end, and once i reaches 16 nothing more happens. If the score jumps past
	/// several thresholds, they unlock on consecutive frames, each message replacing the last.
	/// Example: with score 12 and i at 0, upgrade 0 is granted this frame and upgrade 1 (threshold
	/// 10) on the next.
	/// </summary>
	void NextUpgrage(){
	//upgrages lv3
		if (i <= 15 && score.score >= upgrageScore[i])
		{
			if (i == 0)
			{
				this.GetComponent<GUIText>().text = "[1/16]Upgrage: Pistol x2 damage";
				// Resetting the colour shows the text again; FadeUpgrageText then lowers its alpha
				// on later frames.
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				// Doubling compounds on the current value, so it relies on i advancing to apply
				// only once.
				weaponInfo.damage[0] = weaponInfo.damage[0] * 2;
			}
			else if (i == 1)
			{
				this.GetComponent<GUIText>().text = "[2/16]Upgrage: Pistol x1.5 faster fire";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				// Dividing shrinks the stored value, e.g. 0.6 becomes 0.4.
				weaponInfo.fireRate[0] = weaponInfo.fireRate[0] / 1.5f;
			}
			else if (i == 2)
			{
				this.GetComponent<GUIText>().text = "[3/16]Upgrage: Sniper Rifle";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.maxGunId += 1;
			}	
			else if (i == 3)
			{
				this.GetComponent<GUIText>().text = "[4/16]Upgrage: Pistol accuracy";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.accuracy[0] = 0.1f;
			}
			else if (i == 4)
			{
				this.GetComponent<GUIText>().text = "[5/16]Upgrage: Sniper Rifle more ammo";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.maxAmmo[1] = 50;
			}
			else if (i == 5)
			{
				this.GetComponent<GUIText>().text = "[6/16]Upgrage: Pistol longer range";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.range[0] = 10;
			}
			else if (i == 6)
			{
				this.GetComponent<GUIText>().text = "[7/16]Upgrage: Sniper Rifle faster fire";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.fireRate[1] = weaponInfo.fireRate[1] / 2f;
			}
			else if (i == 7)
			{
				this.GetComponent<GUIText>().text = "[8/16]Upgrage: Sniper Rifle more damage";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.damage[1] = 150;
			}
			else if (i == 8)
			{
				this.GetComponent<GUIText>().text = "[9/16]Upgrage: Shotgun";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.maxGunId += 1;
			}	
			else if (i == 9)
			{
				this.GetComponent<GUIText>().text = "[10/16]Upgrage: Shotgun 1.5x faster fire";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.fireRate[2] = weaponInfo.fireRate[2] / 1.5f;
			}
			else if (i == 10)
			{
				this.GetComponent<GUIText>().text = "[11/16]Upgrage: Shotgun 2x damage";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.damage[2] = weaponInfo.damage[2] * 2;
			}
			else if (i == 11)
			{
				this.GetComponent<GUIText>().text = "[12/16]Upgrage: AK 47";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.maxGunId += 1;
			}	
			else if (i == 12)
			{
				this.GetComponent<GUIText>().text = "[13/16]Upgrage: Shotgun spread shot";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.accuracy[2] = 0.3f;
			}
			else if (i == 13)
			{
				this.GetComponent<GUIText>().text = "[14/16]Upgrage: AK 47 2x damage";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.damage[3] = weaponInfo.damage[3] * 2;
			}
			else if (i == 14)
			{
				this.GetComponent<GUIText>().text = "[15/16]Upgrage: AK 47 faster fire";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.fireRate[3] = weaponInfo.fireRate[3] / 1.5f;
			}
			else if (i == 15)
			{
				this.GetComponent<GUIText>().text = "[16/16]Upgrage: Ak 47 more ammo";
				this.GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
				weaponInfo.maxAmmo[3]=weaponInfo.maxAmmo[3]*2;
			}
		// Advances only inside the threshold branch, so the next upgrade waits for its own
		// threshold.
		i += 1;
		}
	}

	/// <summary>
	/// While alpha is above 0.25, each frame keeps (1 - 0.5 * deltaTime) of it, e.g. 1.0 becomes
	/// 0.99 at deltaTime 0.02. At or below 0.25 it snaps to 0, so the text disappears fully instead
	/// of lingering faintly.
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
