using System.Runtime.CompilerServices;
using UnityEngine;

public class Health : MonoBehaviour
{
	private void Start()
	{
	}

	/// <summary>
	/// Health may go negative; callers decide on death. Particles emit only when an emitter exists.
	/// </summary>
	public void Damage(int dam)
	{
		this.health -= dam;
		bool flag = base.GetComponent<ParticleEmitter>() != null;
		if (flag)
		{
			base.GetComponent<ParticleEmitter>().Emit();
		}
	}

	public int health;
}
