/*
 * Smoke particles that hit the object named danbo deal 20 damage, at most once every 0.2 seconds.
 */
using UnityEngine;

public class EgyptSmoke : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnParticleCollision(GameObject other)
	{
		if (other.name == "danbo")
		{
			// delayTime starts at 0, so any hit landing after the first 0.2 seconds counts.
			if (Time.time - this.delayTime >= 0.2f)
			{
				other.GetComponent<DanboHealth>().Damage(20);
				this.delayTime = Time.time;
			}
		}
	}

	private float delayTime;
}
