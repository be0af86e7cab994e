/*
 * Tracks enemy health: Damage subtracts the amount and bursts the object's ParticleEmitter as hit
 * feedback when one exists.
 */
using UnityEngine;

public class Health : MonoBehaviour
{
	private void Start()
	{
	}

	public void Damage(int dam)
	{
		this.health -= dam;
		if (base.GetComponent<ParticleEmitter>() != null)
		{
			base.GetComponent<ParticleEmitter>().Emit();
		}
	}

	public int health;
}
