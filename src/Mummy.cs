/*
 * Chases the object named danbo with a navigation agent while more than 1 unit away. Within that
 * range it strikes for 30 damage at most once per half second, as long as the player has health.
 * At zero health it plays its death animation, stops, loses its collider and is removed 3 seconds
 * later, adding a point to the player's score.
 */
using UnityEngine;

public class Mummy : MonoBehaviour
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
			if (Vector3.Distance (transform.position, player.transform.position) > 1) {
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
		// A strike lands only when over 0.5 seconds have passed since the last one, for example at
		// 10.0 and then at 10.6.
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
