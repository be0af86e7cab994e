/*
 * Applies a twelve-step upgrade sequence driven by the score on the danbo object's DanboHealth,
 * with lower early thresholds than the fifteen-step sequence and a sniper rifle as the second
 * weapon. Each frame NextUpgrage applies at most one upgrade whose threshold has been reached,
 * writes its text at full alpha and advances i, after which FadeUpgrageText fades that text out.
 * The third and eighth steps raise maxGunId, which is what lets SwitchWeapon select the next
 * weapons.
 */
using UnityEngine;

public class UpgrageLv2 : MonoBehaviour
{
    private DanboHealth score;
    private SwitchWeapon weaponInfo;
    /// <summary>
    /// Next upgrade index, 0 to 12; once it reaches 12 the bound check stops all further upgrades.
    /// </summary>
    private int i;
    /// <summary>
    /// Ascending thresholds: score 4 grants step 1, 10 grants step 2, up to 200 for step 12.
    /// </summary>
    private int[] upgrageScore = new int[12];
    // Use this for initialization
    void Start()
    {
        score = GameObject.Find("danbo").GetComponent<DanboHealth>();
        weaponInfo = GameObject.Find("SwitchWeapon").GetComponent<SwitchWeapon>();

        upgrageScore[0] = 4;
        upgrageScore[1] = 10;
        upgrageScore[2] = 25;
        upgrageScore[3] = 40;
        upgrageScore[4] = 50;
        upgrageScore[5] = 65;
        upgrageScore[6] = 80;
        upgrageScore[7] = 100;
        upgrageScore[8] = 120;
        upgrageScore[9] = 145;
        upgrageScore[10] = 170;
        upgrageScore[11] = 200;
    }

    // Update is called once per frame
    void Update()
    {
        NextUpgrage();
        FadeUpgrageText();
    }

    private void NextUpgrage()
    {
        // The bound is tested first so upgrageScore[12] is never read; a score jump past several
        // thresholds applies them one per frame.
        if (i <= 11 && score.score >= upgrageScore[i])
        {
            if (i == 0)
            {
                GetComponent<GUIText>().text = "[1/12]Upgrage: Pistol x2 damage";
                GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
                // Multiplies the current value, unlike the later steps that assign fixed numbers.
                weaponInfo.damage[0] *= 2;
            }
            else if (i == 1)
            {
                GetComponent<GUIText>().text = "[2/12]Upgrage: Pistol x1.5 faster fire";
                GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
                weaponInfo.fireRate[0] /= 1.5f;
            }
            else if (i == 2)
            {
                GetComponent<GUIText>().text = "[3/12]Upgrage: Sniper Rifle";
                GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
                // Raises the highest selectable weapon index by one, opening weapon 1 to the next
                // button.
                weaponInfo.maxGunId += 1;
            }
            else if (i == 3)
            {
                GetComponent<GUIText>().text = "[4/12]Upgrage: Pistol accuracy";
                GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
                weaponInfo.accuracy[0] = 0.1f;
            }
            else if (i == 4)
            {
                GetComponent<GUIText>().text = "[5/12]Upgrage: Sniper Rifle more ammo";
                GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
                // Raises only the cap; the current ammo count is left as it is.
                weaponInfo.maxAmmo[1] = 30;
            }
            else if (i == 5)
            {
                GetComponent<GUIText>().text = "[6/12]Upgrage: Pistol longer range";
                GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
                weaponInfo.range[0] = 10;
            }
            else if (i == 6)
            {
                GetComponent<GUIText>().text = "[7/12]Upgrage: Sniper Rifle 2x faster fire";
                GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
                // Halving the interval doubles the rate: 1.0 s between shots becomes 0.5 s.
                weaponInfo.fireRate[1] /= 2;
            }
            else if (i == 7)
            {
                GetComponent<GUIText>().text = "[8/12]Upgrage: Shotgun";
                GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
                weaponInfo.maxGunId += 1;
            }
            else if (i == 8)
            {
                GetComponent<GUIText>().text = "[9/12]Upgrage: Shotgun 1.5x faster fire";
                GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
                weaponInfo.fireRate[2] /= 1.5f;
            }
            else if (i == 9)
            {
                GetComponent<GUIText>().text = "[10/12]Upgrage: Shotgun double damage";
                GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
                // Sets an absolute value rather than multiplying the current one.
                weaponInfo.damage[2] = 100;
            }
            else if (i == 10)
            {
                GetComponent<GUIText>().text = "[11/12]Upgrage: Shotgun more ammo";
                GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
                weaponInfo.maxAmmo[2] = 40;
            }
            else if (i == 11)
            {
                GetComponent<GUIText>().text = "[12/12]Upgrage: Shotgun spread shot";
                GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
                // Widens the random spread in Shoot to offsets in [-0.4, 0.4].
                weaponInfo.accuracy[2] = 0.4f;
            }
            // Advancing after the chain means each threshold is acted on once, even though the
            // score stays above it.
            i += 1;
        }
    }

    private void FadeUpgrageText()
    {
        if (GetComponent<GUIText>().color.a > 0.25f)
        {
            // Alpha shrinks by the factor (1 − 0.5·deltaTime) each frame until it falls to 0.25.
            float a = Mathf.Lerp(GetComponent<GUIText>().color.a, 0, 0.5f * Time.deltaTime);
            GetComponent<GUIText>().color = new Color(255, 255, 255, a);
        }
        else
        {
            // Snaps to fully transparent, since the multiplying decay alone never reaches zero.
            GetComponent<GUIText>().color = new Color(255, 255, 255, 0);
        }
    }
}
