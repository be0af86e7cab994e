/*
 * Explodes once when a zombie enters its trigger, and its emitted particles deal 100 damage to
 * each zombie they hit.
 */
using UnityEngine;

public class Mine : MonoBehaviour
{

	bool explosed;

	void Start ()
	{
	
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "zombie") {
			Explose ();
		}
	}
	void Explose ()
	{
		// The flag keeps further triggers from replaying the blast before removal.
		if (explosed == false) {
			Destroy (GetComponent <BoxCollider>());
			Destroy (GetComponent <MeshRenderer>());
			GetComponent <AudioSource>().Play ();
			GetComponent <ParticleEmitter>().Emit ();

			explosed = true;

			Destroy (gameObject, 1);
		}
	}
	void OnParticleCollision (GameObject enemy)
	{
		if (enemy.tag == "zombie")
			enemy.GetComponent <Health>().Damage (100);
	}
}
