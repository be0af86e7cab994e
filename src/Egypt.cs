/*
 * Controls one enemy that chases the hero named danbo. While its own Health is above zero, it
 * steers its NavMeshAgent toward the player when 3 or more units away, and when closer it sets the
 * attacking animation if the player still lives. At zero health it plays death, strips navigation,
 * physics and collider, and is destroyed three seconds later, which adds one to the player's
 * score.
 */
using System;
using UnityEngine;

public class Egypt : MonoBehaviour
{
	private void Start()
	{
		this.player = GameObject.Find("danbo");
		this.anim = base.GetComponent<Animator>();
		this.playerInfo = this.player.GetComponent<DanboHealth>();
		this.agent = base.GetComponent<NavMeshAgent>();
		this.health = base.GetComponent<Health>();
	}

	private void Update()
	{
		if (this.health.health > 0)
		{
			if (Vector3.Distance(base.transform.position, this.player.transform.position) >= 3f)
			{
				this.Move();
			}
			else
			{
				if (this.player.GetComponent<DanboHealth>().health > 0)
				{
					this.Attack();
				}
			}
		}
		else
		{
			this.Dead();
		}
	}

	private void Move()
	{
		this.anim.SetBool("attacking", false);
		// Once the player is dead the agent keeps its last destination.
		if (this.playerInfo.health > 0)
		{
			this.agent.destination = this.player.transform.position;
		}
	}

	private void Attack()
	{
		this.anim.SetBool("attacking", true);
	}

	/// <summary>
	/// Runs on every frame while health is zero or less, until the delayed destroy removes the
	/// object.
	/// </summary>
	private void Dead()
	{
		this.anim.SetBool("dead", true);
		UnityEngine.Object.Destroy(base.GetComponent<NavMeshAgent>());
		UnityEngine.Object.Destroy(base.GetComponent<Rigidbody>());
		UnityEngine.Object.Destroy(base.GetComponent<BoxCollider>());
		UnityEngine.Object.Destroy(base.gameObject, 3f);
	}

	private void OnDestroy()
	{
		// Every destruction of this enemy adds to the score, not only a death from damage.
		this.playerInfo.score++;
	}

	private GameObject player;

	private Animator anim;

	private DanboHealth playerInfo;

	private NavMeshAgent agent;

	private Health health;
}
