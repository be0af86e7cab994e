/*
 * Holds the per-weapon stats that Shoot and the upgrade scripts read and change, as parallel
 * arrays indexed by gunId, and lets next and previous buttons step gunId within 0 to maxGunId
 * while only the selected weapon object stays active. Each frame it writes the selected weapon's
 * name and ammo into the weapon-info text.
 */
using UnityEngine;

public class SwitchWeapon : MonoBehaviour {
    /// <summary>
    /// Highest weapon index, not a count: Start visits 0 through maxSize, so every array needs
    /// maxSize + 1 entries.
    /// </summary>
    public int maxSize;
    public GameObject[] weapon = new GameObject[3];
    public int gunId;
    /// <summary>
    /// Highest selectable index; the upgrade scripts raise it to unlock weapons.
    /// </summary>
    public int maxGunId;
    public string[] gunNameList = new string[3];
    public string[] gunVoid = new string[3];
    private GUITexture nextBtn;
    private GUITexture prevBtn;
    public int[] damage = new int[3];
    public float[] accuracy = new float[3];
    public float[] fireRate = new float[3];
    public int[] maxAmmo = new int[3];
    public int[] range = new int[3];
    public int[] ammo = new int[3];
    private GameObject gunInfo;

    private void Start()
    {
        for(int i=0;i<=maxSize;i++)
        {
            // Each object is looked up before it is deactivated, since GameObject.Find does not
            // return inactive objects.
            weapon[i] = GameObject.Find("weapon" + i);
            weapon[i].SetActive(false);
        }
        weapon[0].SetActive(true);
        gunId = 0;

        for (int i = 0; i <= maxSize; i++)
        {
            // Start is the only place in this class that fills ammo from maxAmmo.
            ammo[i] = maxAmmo[i];
        }

        //next and prev weapon button
        nextBtn = GameObject.Find("next-weapon").GetComponent<GUITexture>();
        prevBtn = GameObject.Find("previous-weapon").GetComponent<GUITexture>();
        gunInfo = GameObject.Find("weapon-info");
    }

    private void Update()
    {
        if(Input.touchCount>0)
        {
            for(int i=0;i<Input.touchCount;i++)
            {
                if(nextBtn.HitTest(Input.GetTouch(i).position))
                {
                    // Only TouchPhase.Began counts, so a finger held on the button switches once
                    // rather than every frame.
                    if(Input.GetTouch(i).phase == TouchPhase.Began && gunId<maxGunId)
                    {
                        gunId++;
                        weapon[gunId - 1].SetActive(false);
                        weapon[gunId].SetActive(true);
                    }
                }
                if(prevBtn.HitTest(Input.GetTouch(i).position))
                {
                    if (Input.GetTouch(i).phase == TouchPhase.Began && gunId >0)
                    {
                        gunId--;
                        weapon[gunId + 1].SetActive(false);
                        weapon[gunId].SetActive(true);
                    }
                }
            }
        }
        // Gun 0 is shown as unlimited, matching Shoot, which lets gun 0 fire with no ammo.
        if(gunId==0)
        {
            gunInfo.GetComponent<GUIText>().text = gunNameList[gunId] + "\nunlimited";
        }
        else
        gunInfo.GetComponent<GUIText>().text = gunNameList[gunId] + "\n" + ammo[gunId];

    }
}
