/*
 * Drives an enemy that chases the danbo object across the nav mesh, strikes it when within one
 * unit, and on death plays its death animation, removes its box collider and destroys itself after
 * three seconds. Its destruction adds one to the player's score, which the upgrade scripts compare
 * against their thresholds.
 */
using UnityEngine;

public class Zombie : MonoBehaviour {
	
	private UnityEngine.NavMeshAgent agent;
	GameObject player;
	Animator anim;
	float attackDelay;
	DanboHealth playerHeath;
	Health health;

	void Start ()
	{
		player = GameObject.Find("danbo");
		agent = gameObject.GetComponent<NavMeshAgent>();
		anim = gameObject.GetComponent<Animator>();
		playerHeath = player.GetComponent<DanboHealth>();
		health = GetComponent<Health>();	
	}

	void Update ()
	{
		if (health.health > 0)	
		{
			if (Vector3.Distance(transform.position, player.transform.position) > 1)
			{
				Nav ();
			}
			else if (playerHeath.health > 0) 
			{
				Attack();
			}
		}
		else 
		{ 
			Dead(); 	
		}
	}

	void Nav ()
	{
		agent.destination = player.transform.position;
		//animations
		anim.SetBool ("attacking", false);
	}
	
	public void GetDamage(Transform gunHead, int dam)
	{
		//add force to the enemy
		GetComponent<Rigidbody>().AddForce(gunHead.TransformDirection(Vector3.forward), ForceMode.Impulse);
		//set health
		health.Damage(dam);
		//blood particle
		GetComponent<ParticleEmitter>().Emit();
	}
	
	void Attack()
	{
		anim.SetBool("attacking", true);
		// Limits hits to one per 0.5 s. Because attackDelay starts at 0, the first hit lands only
		// once Time.time passes 0.5.
		if (Time.time - attackDelay > 0.5f)
		{
			attackDelay = Time.time;
			playerHeath.Damage(30);
			player.GetComponent<ParticleEmitter>().Emit();
		}
	}
	
	void Dead()
	{
		//animations
		anim.SetBool ("dead", true);
		//stop nav
		agent.Stop ();
		//no collision
		Destroy (GetComponent<BoxCollider>());
		Destroy (this.gameObject, 3);
	}
	
	//when the enemy are destroy scores will go up
	void OnDestroy()
	{
		playerHeath.score += 1;
	}
}
