using System.Runtime.CompilerServices;
using UnityEngine;

public class Flame : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnParticleCollision(GameObject other)
	{
		bool flag = other.tag == "zombie";
		if (flag)
		{
			// 20 damage per particle collision; anything tagged zombie must carry Health.
			other.GetComponent<Health>().Damage(20);
		}
	}
}
