/*
 * Throws a grenade forward when spawned and explodes it after two seconds: the collider and mesh
 * are removed, a sound plays, particles burst, and the object is destroyed a second later.
 * Explosion particles that hit a zombie deal 100 damage.
 */
using System;
using UnityEngine;

public class Grenade : MonoBehaviour
{
	private void Start()
	{
		this.startTime = Time.time;
		base.GetComponent<Rigidbody>().AddForce(base.transform.TransformDirection(Vector3.forward) * 50f);
	}

	private void Update()
	{
		// The explosed flag keeps the explosion from repeating during the second before
		// destruction.
		if (Time.time - this.startTime > 2f && !this.explosed)
		{
			UnityEngine.Object.Destroy(base.GetComponent<BoxCollider>());
			UnityEngine.Object.Destroy(base.GetComponent<MeshRenderer>());
			base.GetComponent<AudioSource>().Play();
			base.GetComponent<ParticleEmitter>().Emit();
			this.explosed = true;
			UnityEngine.Object.Destroy(base.gameObject, 1f);
		}
	}

	private void OnParticleCollision(GameObject other)
	{
		if (other.tag == "zombie")
		{
			other.GetComponent<Health>().Damage(100);
		}
	}

	private float startTime;

	private bool explosed;
}
