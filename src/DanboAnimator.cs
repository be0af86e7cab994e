using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class DanboAnimator : MonoBehaviour
{
	private void Start()
	{
		this.status = base.gameObject.GetComponent<DanboHealth>();
		this.anim = base.GetComponent<Animator>();
		this.weapInfo = GameObject.Find("SwitchWeapon").GetComponent<SwitchWeapon>();
		this.weapon = GameObject.Find("weapon");
		this.lastPosition = base.transform.position;
	}

	private void Update()
	{
		// The hero moves by Translate, not by velocity, so walking follows the change of position.
		bool flag = Vector3.Distance(base.transform.position, this.lastPosition) > 0f;
		this.lastPosition = base.transform.position;
		if (flag)
		{
			this.anim.SetBool("walking", true);
		}
		else
		{
			this.anim.SetBool("walking", false);
		}
		// Animator gunId is 0 for Pistol, 2 for Grenade or Mine, and 1 for any other weapon name.
		bool flag2 = this.weapInfo.gunNameList[this.weapInfo.gunId] == "Pistol";
		if (flag2)
		{
			this.anim.SetInteger("gunId", 0);
		}
		else
		{
			bool flag3 = this.weapInfo.gunNameList[this.weapInfo.gunId] == "Grenade" || this.weapInfo.gunNameList[this.weapInfo.gunId] == "Mine";
			if (flag3)
			{
				this.anim.SetInteger("gunId", 2);
			}
			else
			{
				this.anim.SetInteger("gunId", 1);
			}
		}
		bool flag4 = this.status.dead;
		if (flag4)
		{
			this.anim.SetBool("dead", true);
			this.weapon.SetActive(false);
			// Removing Shoot and DanboMoving ends input for good; DanboHealth only disables them.
			UnityEngine.Object.Destroy(base.GetComponent<Shoot>());
			UnityEngine.Object.Destroy(base.GetComponent<DanboMoving>());
		}
	}

	private Animator anim;

	private SwitchWeapon weapInfo;

	private DanboHealth status;

	private GameObject weapon;

	private Vector3 lastPosition;
}
