/*
 * Runs level 1 waves. When no object tagged zombie remains, it starts the next wave, plays a sound
 * and shows a fading "Wave N" label. During a wave it spawns wave*4 zombies, one per second, at
 * random among four scene positions, plus wave*4/15 monsters. The field i serves both the setup
 * loop and the zombie count, so Start resets it after reading positions.
 */
using System;
using UnityEngine;

public class InstantiateZombieLv1 : MonoBehaviour
{

	private void Start()
	{
		this.lastSpawn = Time.time;
		this.spawnRate = 1f;
		this.i = 0;
		// Looks up the objects spawn-position0 through spawn-position3, so all four must exist.
		while (this.i <= 3)
		{
			this.spawnPosition[this.i] = GameObject.Find("spawn-position" + this.i.ToString()).transform.position;
			this.i++;
		}
		this.i = 0;
		this.wave = 0;
		base.GetComponent<GUIText>().pixelOffset = new Vector2(Screen.width / 2, Screen.height / 2);
	}

	private void Update()
	{
		if (this.waveSpawning)
		{
			// SpawnMonster adds one monster per frame while the wave is spawning; wave 1 has 4
			// zombies over about 4 seconds.
			this.SpawnZombie(this.wave * 4);
			// Integer division: wave 3 gives 12/15 = 0 monsters, and wave 4 gives 16/15 = 1.
			this.SpawnMonster(this.wave * 4 / 15);
		}
		else
		{
			// Only objects tagged zombie hold back the next wave.
			if (GameObject.FindGameObjectWithTag("zombie") == null && !this.waveSpawning)
			{
				this.wave++;
				this.waveSpawning = true;
				this.i = 0;
				this.monsterInstantiated = 0;
				this.ShowWaveText();
			}
		}
		this.FadeWaveText();
	}

	private void SpawnZombie(float zomNumber)
	{
		if (Time.time - this.lastSpawn > this.spawnRate && this.i < zomNumber)
		{
			this.i++;
			this.lastSpawn = Time.time;
			// Random.Range with ints excludes the top, so 0 to 3 covers all four positions.
			UnityEngine.Object.Instantiate(this.zom, this.spawnPosition[UnityEngine.Random.Range(0, 4)], base.transform.rotation);
			if (this.i >= zomNumber)
			{
				this.waveSpawning = false;
			}
		}
	}

	private void SpawnMonster(float monsterNumber)
	{
		if (this.monsterInstantiated < monsterNumber)
		{
			this.monsterInstantiated++;
			UnityEngine.Object.Instantiate(this.monster, this.spawnPosition[UnityEngine.Random.Range(0, 4)], base.transform.rotation);
			UnityEngine.Debug.Log("Spawned");
		}
	}

	private void ShowWaveText()
	{
		base.GetComponent<AudioSource>().Play();
		base.GetComponent<GUIText>().text = "Wave " + this.wave.ToString();
		// Alpha 1 restarts the fade that FadeWaveText runs every frame.
		base.GetComponent<GUIText>().color = new Color(255f, 255f, 255f, 1f);
	}

	private void FadeWaveText()
	{
		if (base.GetComponent<GUIText>().color.a > 0.25f)
		{
			// Moves alpha a fraction 0.5*deltaTime toward 0: at 60 fps, 1.0 drops to about 0.992.
			// Once alpha is 0.25 or less it is cut straight to 0.
			this.smoothLerp = Mathf.Lerp(base.GetComponent<GUIText>().color.a, 0f, 0.5f * Time.deltaTime);
			base.GetComponent<GUIText>().color = new Color(255f, 255f, 255f, this.smoothLerp);
		}
		else
		{
			base.GetComponent<GUIText>().color = new Color(255f, 255f, 255f, 0f);
		}
	}

	private int i;

	private float lastSpawn;

	private float spawnRate;

	private Vector3[] spawnPosition = new Vector3[4];

	private float lastSpawnMons;

	private float fps;

	public int wave;

	public GameObject zom;

	public GameObject monster;

	private int monsterInstantiated;

	private bool waveSpawning;

	private float smoothLerp;
}
