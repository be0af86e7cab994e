using System.Runtime.CompilerServices;
using UnityEngine;

public class EgyptSmoke : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnParticleCollision(GameObject other)
	{
		bool flag = other.name == "danbo";
		if (flag)
		{
			// At most one 20-damage hit per 0.2 seconds, however many particles collide.
			bool flag2 = Time.time - this.delayTime >= 0.2f;
			if (flag2)
			{
				DanboHealth component = other.GetComponent<DanboHealth>();
				component.Damage(20);
				this.delayTime = Time.time;
			}
		}
	}

	private float delayTime;
}
