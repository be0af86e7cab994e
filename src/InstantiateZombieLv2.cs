/*
 * Runs level 2 waves with two monster types tracked by parallel arrays indexed 0 and 1. When no
 * object tagged zombie remains and neither type is still spawning, it increments the wave, shows
 * the label and resets the counts. Each type then spawns one monster per spawnRate seconds at
 * spawn positions 1 to 3 until it reaches its target for that wave.
 */
using System;
using UnityEngine;

public class InstantiateZombieLv2 : MonoBehaviour
{
	private void Start()
	{
		this.spawnRate = 1f;
	}

	private void Update()
	{
		// Both flags must be false, so a type that is still spawning blocks the next wave even
		// when no zombies remain.
		if (GameObject.FindGameObjectWithTag("zombie") == null && !this.spawning[0] && !this.spawning[1])
		{
			this.spawning[0] = true;
			this.spawning[1] = true;
			this.wave++;
			this.ShowWaveText();
			for (int i = 0; i <= 1; i++)
			{
				this.monsterNumber[i] = 0;
			}
		}
		else
		{
			// Both spawners run each frame until both flags clear; a type already at its target
			// just keeps its flag false.
			if (this.spawning[0] || this.spawning[1])
			{
				// The type 0 target is wave squared plus 4, so wave 2 gives 8. The type 1 target
				// is 0.6*wave-2, which stays below zero through wave 3; wave 4 gives 0.4, so one
				// type 1 monster first appears in wave 4.
				this.SpawnMonster0(this.wave * this.wave + 4);
				this.SpawnMonster1(0.6f * this.wave - 2f);
			}
		}
		this.FadeWaveText();
	}

	private void ShowWaveText()
	{
		base.GetComponent<GUIText>().text = "Wave " + this.wave.ToString();
		base.GetComponent<GUIText>().color = Color.white;
		base.GetComponent<AudioSource>().Play();
	}

	private void FadeWaveText()
	{
		if (base.GetComponent<GUIText>().color.a > 0.25f)
		{
			base.GetComponent<GUIText>().color = new Color(1f, 1f, 1f, Mathf.Lerp(base.GetComponent<GUIText>().color.a, 0f, 0.5f * Time.deltaTime));
		}
		else
		{
			base.GetComponent<GUIText>().color = new Color(1f, 1f, 1f, 0f);
		}
	}

	private void SpawnMonster0(float maxNumber0)
	{
		if (this.monsterNumber[0] < maxNumber0)
		{
			if (Time.time - this.lastSpawn[0] >= this.spawnRate)
			{
				// Range(1, 4) yields 1 to 3, so spawnPosition[0] is never used here.
				UnityEngine.Object.Instantiate(this.monster[0], this.spawnPosition[UnityEngine.Random.Range(1, 4)], Quaternion.identity);
				this.monsterNumber[0]++;
				this.lastSpawn[0] = Time.time;
			}
		}
		else
		{
			this.spawning[0] = false;
		}
	}

	private void SpawnMonster1(float maxNumber1)
	{
		if (this.monsterNumber[1] < maxNumber1)
		{
			if (Time.time - this.lastSpawn[1] >= this.spawnRate)
			{
				UnityEngine.Object.Instantiate(this.monster[1], this.spawnPosition[UnityEngine.Random.Range(1, 4)], Quaternion.identity);
				this.monsterNumber[1]++;
				this.lastSpawn[1] = Time.time;
			}
		}
		else
		{
			this.spawning[1] = false;
		}
	}

	public int wave;

	public float spawnRate;

	public GameObject[] monster = new GameObject[2];

	private int[] monsterNumber = new int[2];

	private float[] lastSpawn = new float[2];

	public Vector3[] spawnPosition = new Vector3[4];

	public bool[] spawning = new bool[2];
}
