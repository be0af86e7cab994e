/*
 * Each frame, while alive and holding a Rigidbody, it steers toward the object named danbo and
 * tries an attack. Within 2 units of a living player it deals 40 damage at most once per second.
 * Out of range it resets the timer, so the first strike comes a full second after it gets close.
 * Destruction adds one to the player's score.
 */
using UnityEngine;

/// <summary>
/// Chases and attacks while alive; at death it loses its agent and collider at once and its Rigidbody
/// a second later.
/// </summary>
public class SandMonster : MonoBehaviour
{

	NavMeshAgent nav;
	GameObject player;
	Health health;
	Animator anim;

	float attackDelay;

	DanboHealth playerHeath;
	/// <summary>
	/// This is the same component as playerHeath, looked up by name a second time.
	/// </summary>
	DanboHealth score;
	void Start ()
	{
		player = GameObject.Find ("danbo");	
		nav = gameObject.GetComponent<NavMeshAgent> ();	
		anim = gameObject.GetComponent<Animator> ();	
		playerHeath = player.GetComponent <DanboHealth>();	
		score = GameObject.Find ("danbo").GetComponent <DanboHealth> ();	
		health = GetComponent <Health>();
	}

	void Update ()
	{
		// Movement and attacks stop at death; the Rigidbody goes 1 second later.
		if (GetComponent <Rigidbody>() != null && health.health > 0) {
			Nav ();
			Attack ();		
		}
		
		// The block repeats every frame until the object is removed. Components destroyed here go
		// at the end of the frame, while the Rigidbody stays for one more second.
		if (health.health <= 0) {
			GetComponent <Animator>().SetBool ("dead", true);
			Destroy (GetComponent <NavMeshAgent>());
			Destroy (GetComponent <Rigidbody>(), 1f);
			Destroy (GetComponent <Zombie>());
			Destroy (GetComponent <Collider>());
			Debug.Log ("dead");
			Destroy (gameObject, 3);
		}

	}

	void Nav ()
	{	
		nav.destination = player.transform.position;
	}

	public void GetDamage (Transform gunHead, int dam)
	{
		GetComponent<Rigidbody> ().AddForce (gunHead.TransformDirection (Vector3.forward), ForceMode.Impulse);
		health.Damage (dam);
		GetComponent <ParticleEmitter>().Emit ();
	}

	void Attack ()
	{
		if (Vector3.Distance (player.transform.position, gameObject.transform.position) <= 2 && playerHeath.health > 0) {
			anim.SetBool ("attacking", true);
			if (Time.time - attackDelay > 1) {
				attackDelay = Time.time;
				playerHeath.Damage (40);
				player.GetComponent <ParticleEmitter>().Emit ();
			}
		} else {
			attackDelay = Time.time;
			anim.SetBool ("attacking", false);
		}
	}
	void OnDestroy(){

		score.score++;

	}
}
