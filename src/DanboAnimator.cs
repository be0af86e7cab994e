/*
 * Drives the hero's Animator from game state each frame. A walking flag comes from whether the
 * position changed, a gunId pose comes from the weapon currently selected in SwitchWeapon, and a
 * dead flag comes from DanboHealth. On death it also hides the weapon object and removes the Shoot
 * and DanboMoving components.
 */
using System;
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
		bool moved = Vector3.Distance(base.transform.position, this.lastPosition) > 0f;
		this.lastPosition = base.transform.position;
		if (moved)
		{
			this.anim.SetBool("walking", true);
		}
		else
		{
			this.anim.SetBool("walking", false);
		}
		// Weapon names map to poses: Pistol is 0, Grenade and Mine share 2, and every other name
		// falls to 1.
		if (this.weapInfo.gunNameList[this.weapInfo.gunId] == "Pistol")
		{
			this.anim.SetInteger("gunId", 0);
		}
		else
		{
			if (this.weapInfo.gunNameList[this.weapInfo.gunId] == "Grenade" || this.weapInfo.gunNameList[this.weapInfo.gunId] == "Mine")
			{
				this.anim.SetInteger("gunId", 2);
			}
			else
			{
				this.anim.SetInteger("gunId", 1);
			}
		}
		if (this.status.dead)
		{
			this.anim.SetBool("dead", true);
			this.weapon.SetActive(false);
			// Removing these components stops shooting and movement; DanboHealth also disables
			// them once when health reaches zero.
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
