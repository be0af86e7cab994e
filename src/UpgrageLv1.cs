/*
 * Unlocks a fixed sequence of fifteen weapon upgrades as the score on the danbo object's
 * DanboHealth reaches each threshold, writing straight into the shared SwitchWeapon arrays. Each
 * frame NextUpgrage checks the next pending threshold, applies that upgrade, shows its text at
 * full alpha and advances i, and FadeUpgrageText then lowers the text's alpha. Weapons are
 * unlocked by raising maxGunId, so the order here decides when each weapon becomes selectable.
 */
using UnityEngine;

public class UpgrageLv1 : MonoBehaviour
{
    private DanboHealth score;
    private SwitchWeapon weaponInfo;
    /// <summary>
    /// Index of the next upgrade to apply; it only increases, from 0 up to 15.
    /// </summary>
    private int i;
    /// <summary>
    /// Ascending score thresholds; entry n is the score that grants upgrade n + 1.
    /// </summary>
    private int[] upgrageScore = new int[15];
    // Use this for initialization
    void Start()
    {
        score = GameObject.Find("danbo").GetComponent<DanboHealth>();
        weaponInfo = GameObject.Find("SwitchWeapon").GetComponent<SwitchWeapon>();

        upgrageScore[0] = 7;
        upgrageScore[1] = 15;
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
        upgrageScore[12] = 240;
        upgrageScore[13] = 290;
        upgrageScore[14] = 350;
    }

    // Update is called once per frame
    void Update()
    {
        NextUpgrage();
        FadeUpgrageText();
    }

    private void NextUpgrage()
    {
        // The bound is tested first so upgrageScore[15] is never read. At most one upgrade applies
        // per frame: if the score jumps from 10 to 45, upgrades 2, 3 and 4 apply on three
        // consecutive frames.
        if (i<=14 && score.score>=upgrageScore[i])
        {
            if (i==0)
            {
                GetComponent<GUIText>().text = "[1/15]Upgrage: Pistol x2 damage";
                GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
                // Multiplies the current value, so the result depends on the damage set in the
                // scene.
                weaponInfo.damage[0] *= 2;
            }
            else if (i == 1)
            {
                GetComponent<GUIText>().text = "[2/15]Upgrage: Pistol x1.5 faster fire";
                GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
                // Dividing the interval raises the rate: 0.3 s between shots becomes 0.2 s.
                weaponInfo.fireRate[0] /= 1.5f;
            }
            else if (i == 2)
            {
                GetComponent<GUIText>().text = "[3/15]Upgrage: AK-47";
                GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
                // Raising maxGunId lets SwitchWeapon's next button reach one more weapon.
                weaponInfo.maxGunId += 1;
            }
            else if (i == 3)
            {
                GetComponent<GUIText>().text = "[4/15]Upgrage: Pistol accuracy";
                GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
                // Accuracy is the half-width of the random spread in Shoot, so 0.1 keeps offsets
                // in [-0.1, 0.1].
                weaponInfo.accuracy[0] = 0.1f;
            }
            else if (i == 4)
            {
                GetComponent<GUIText>().text = "[5/15]Upgrage: AK-47 more ammo";
                GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
                // Only the cap changes here; SwitchWeapon copies maxAmmo into ammo only in its
                // Start.
                weaponInfo.maxAmmo[1] = 100;
            }
            else if (i == 5)
            {
                GetComponent<GUIText>().text = "[6/15]Upgrage: Pistol longer range";
                GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
                // In Shoot, range limits hit distance and sets tracer lifetime: 10 gives 10/50 =
                // 0.2 s.
                weaponInfo.range[0] = 10;
            }
            else if (i == 6)
            {
                GetComponent<GUIText>().text = "[7/15]Upgrage: AK-47 1.5x faster fire";
                GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
                weaponInfo.fireRate[1] /= 1.5f;
            }

            else if (i == 7)
            {
                GetComponent<GUIText>().text = "[8/15]Upgrage: AK-47 longer range";
                GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
                weaponInfo.range[1]=20;
            }
            else if (i == 8)
            {
                GetComponent<GUIText>().text = "[9/15]Upgrage: AK-47 accuracy";
                GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
                weaponInfo.accuracy[1]=0.05f;
            }
            else if (i == 9)
            {
                GetComponent<GUIText>().text = "[10/15]Upgrage: AK-47 double damage";
                GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
                // Sets an absolute value rather than multiplying the current one.
                weaponInfo.damage[1]=100;
            }
            else if (i == 10)
            {
                GetComponent<GUIText>().text = "[11/15]Upgrage: Shotgun";
                GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
                // Second unlock, raising the selectable range by one more weapon.
                weaponInfo.maxGunId += 1;
            }
            else if (i == 11)
            {
                GetComponent<GUIText>().text = "[12/15]Upgrage: Shotgun 1.5x faster fire";
                GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
                weaponInfo.fireRate[2] /= 1.5f;
            }
            else if (i == 12)
            {
                GetComponent<GUIText>().text = "[13/15]Upgrage: Shotgun double damage";
                GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
                weaponInfo.damage[2]=60;
            }
            else if (i == 13)
            {
                GetComponent<GUIText>().text = "[14/15]Upgrage: Shotgun more ammo";
                GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
                weaponInfo.maxAmmo[2]=40;
            }
            else if (i == 14)
            {
                GetComponent<GUIText>().text = "[15/15]Upgrage: Shotgun spread shot";
                GetComponent<GUIText>().color = new Color(255, 255, 255, 255);
                // A larger value widens the spread: offsets in [-0.4, 0.4], about 22 degrees to
                // either side.
                weaponInfo.accuracy[2] = 0.4f;
            }
            i += 1;
        }
    }

    private void FadeUpgrageText()
    {
        if (GetComponent<GUIText>().color.a > 0.25f)
        {
            // Lerp toward 0 by 0.5·deltaTime multiplies alpha by (1 − 0.5·deltaTime) each frame;
            // starting from 255 at 60 fps it reaches 0.25 after about 830 frames, roughly 14
            // seconds.
            float a = Mathf.Lerp(GetComponent<GUIText>().color.a, 0, 0.5f*Time.deltaTime);
            GetComponent<GUIText>().color = new Color(255, 255, 255, a);
        }
        else
        {
            // Below the cutoff alpha is set straight to 0, since the multiplying decay alone never
            // reaches zero.
            GetComponent<GUIText>().color = new Color(255, 255, 255, 0);
        }
    }
}
