/*
 * Holds the hero's health, dead flag and kill score; Damage lowers health, and Update turns zero
 * or less into death.
 */
using System;
using UnityEngine;

public class DanboHealth : MonoBehaviour
{
	private void Start()
	{
	}

	public void Damage(int dam)
	{
		this.health -= dam;
	}

	private void Update()
	{
		if (this.health <= 0)
		{
			this.dead = true;
			// The gameOvered flag makes the game-over object spawn only once, while dead stays set
			// on every later frame.
			if (!this.gameOvered)
			{
				UnityEngine.Object.Instantiate<GameObject>(this.gameOver);
				this.gameOvered = true;
				base.GetComponent<DanboMoving>().enabled = false;
				base.GetComponent<Shoot>().enabled = false;
			}
		}
	}

	public int health;

	public bool dead;

	public int score;

	public GameObject gameOver;

	private bool gameOvered;
}
