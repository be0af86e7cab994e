/*
 * Runs waves of three monster kinds. When no object tagged zombie remains and no kind is still
 * spawning, it starts the next wave, shows and sounds the wave number, and resets the per-kind
 * counts. During a wave, each frame spawns each kind at a random position, one per spawnRate
 * seconds, until that kind reaches its cap for the wave. The wave text fades every frame.
 */
using UnityEngine;

public class InstantiateZombieLv3 : MonoBehaviour
{

	public int wave;
	public float spawnRate;

	public GameObject [] monster = new GameObject[3];

	int [] monsterNumber = new int[3];
	float [] lastSpawn = new float [3];

	public Vector3 [] spawnPosition = new Vector3 [4];

	bool [] spawning = new bool [3];

	void Start ()
	{		
		spawnRate = 1.0f;
	}

	void Update ()
	{
		if ((GameObject.FindGameObjectWithTag ("zombie") == null) && spawning [0] == false && spawning [1] == false && spawning [2] == false) {
			spawning [0] = true;
			spawning [1] = true;
			spawning [2] = true;

			wave += 1;

			ShowWaveText ();

			for (int i=0; i<=2; i++) {
				monsterNumber [i] = 0;
			}
		} else if (spawning [0] == true || spawning [1] == true || spawning [2] == true) {
			SpawnMonster0 (wave * wave);
			SpawnMonster1 (wave * 3);
			// Caps grow with the wave. At wave 5 the caps are 25, 15 and 0.5, so kind 2 spawns
			// once because 0 < 0.5. At wave 3 its cap is -0.1, so none of kind 2 spawn.
			SpawnMonster2 (0.3f * wave - 1);
		}
		FadeWaveText ();
	}

	void ShowWaveText ()
	{
		GetComponent <GUIText>().text = "Wave " + wave.ToString ();
		GetComponent <GUIText>().color = Color.white;
		GetComponent <AudioSource>().Play ();
	}

	void FadeWaveText ()
	{
		if (GetComponent <GUIText>().color.a > 0.25f) {
			// Alpha eases toward 0 each frame and snaps to fully clear once it is no longer above
			// 0.25.
			GetComponent <GUIText>().color = new Color (1, 1, 1, Mathf.Lerp (GetComponent <GUIText>().color.a, 0, 0.5f * Time.deltaTime)); 
		} else {
			GetComponent <GUIText>().color = new Color (1, 1, 1, 0);
		}
	}

	void SpawnMonster0 (float maxNumber)
	{
		if (monsterNumber [0] < maxNumber) {
			if (Time.time - lastSpawn [0] >= spawnRate) {
				// The integer overload of Random.Range excludes its upper bound, so the index is
				// 1, 2 or 3.
				Instantiate (monster [0], spawnPosition [Random.Range (1, 4)], Quaternion.identity);
				monsterNumber [0] += 1;
				lastSpawn [0] = Time.time;
			}
		} else {
			spawning [0] = false;
		}
	}

	void SpawnMonster1 (float maxNumber)
	{
		if (monsterNumber [1] < maxNumber) {
			if (Time.time - lastSpawn [1] >= spawnRate) {
				Instantiate (monster [1], spawnPosition [Random.Range (1, 4)], Quaternion.identity);
				monsterNumber [1] += 1;
				lastSpawn [1] = Time.time;
			}
		} else {
			spawning [1] = false;
		}
	}

	void SpawnMonster2 (float maxNumber)
	{
		if (monsterNumber [2] < maxNumber) {
			if (Time.time - lastSpawn [2] >= spawnRate) {
				Instantiate (monster [2], spawnPosition [Random.Range (1, 4)], Quaternion.identity);
				monsterNumber [2] += 1;
				lastSpawn [2] = Time.time;
			}
		} else {
			spawning [2] = false;
		}
	}
}
