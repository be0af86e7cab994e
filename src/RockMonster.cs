/*
 * Chases the object named danbo with a navigation agent while more than 3 units away. Once within
 * that range it sets the attacking animation and deals 30 damage at most every half second, while
 * the player has health. At zero health it plays the death animation, stops, drops its collider
 * and is destroyed 3 seconds later; destruction adds a point to the player's score.
 */
using UnityEngine;

public class RockMonster : MonoBehaviour
{
	NavMeshAgent agent;
	GameObject player;
	Animator anim;

	float attackDelay;

	DanboHealth playerHeath;
	Health health;

	void Start ()
	{
		player = GameObject.Find ("danbo");
		agent = gameObject.GetComponent<NavMeshAgent> ();
		anim = gameObject.GetComponent<Animator> ();
		playerHeath = player.GetComponent<DanboHealth>();
		health = GetComponent<Health> ();
	}

	void Update ()
	{
		if (health.health > 0) {
			if (Vector3.Distance (transform.position, player.transform.position) > 3) {
				Nav ();
			} else if (playerHeath.health > 0) {
				Attack ();
			}
		} else {
			Dead ();
		}
	}

	void Nav ()
	{
		agent.destination = player.transform.position;
		anim.SetBool ("attacking", false);
	}

	public void GetDamage (Transform gunHead, int dam)
	{
		GetComponent <Rigidbody>().AddForce (gunHead.TransformDirection(Vector3.forward), ForceMode.Impulse);
		health.Damage (dam);
		GetComponent <ParticleEmitter>().Emit ();
	}

	void Attack ()
	{

		anim.SetBool ("attacking", true);
		if (Time.time - attackDelay > 0.5f) {
			attackDelay = Time.time;
			playerHeath.Damage (30);
			player.GetComponent <ParticleEmitter>().Emit ();
		}
	}

	void Dead ()
	{
		anim.SetBool ("dead", true);
		agent.Stop ();
	
		Destroy (GetComponent <BoxCollider>());
		Destroy (gameObject, 3);
	}
	void OnDestroy(){
		
		playerHeath.score++;
		
	}
}
