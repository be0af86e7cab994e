/*
 * Each particle collision of this flame with an object tagged zombie deals 20 damage.
 */
using UnityEngine;

public class Flame : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnParticleCollision(GameObject other)
	{
		if (other.tag == "zombie")
		{
			other.GetComponent<Health>().Damage(20);
		}
	}
}
