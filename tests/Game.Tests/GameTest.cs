using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the game as the start does, from a reset engine and no saved prefs, and plays it
// through the start's own input lines.
public abstract class GameTest
{
	protected StringWriter output = new StringWriter ();

	protected GameTest ()
	{
		File.Delete (PlayerPrefs.path);
		Console.SetOut (output);
		Scenes.Start ();
	}

	protected static void Step (string line)
	{
		Program.Step (line);
	}

	// Touch down, release, and a frame with the finger lifted.
	protected static void Tap (int x, int y)
	{
		Step (x + "," + y + ",Began");
		Step (x + "," + y + ",Ended");
		Step ("");
	}

	protected static T Find<T> (string name) where T : Component
	{
		return GameObject.Find (name).GetComponent<T> ();
	}

	// A copy of an enemy prefab, placed on the hero's line of fire, z units in front of him.
	protected static Health Enemy (GameObject prefab, float z)
	{
		return ((GameObject)UnityEngine.Object.Instantiate (prefab, new Vector3 (0, 0, z), Quaternion.identity)).GetComponent<Health> ();
	}

	// Loads a level by name, as the level select does, and runs its first frame.
	protected static void Enter (string level)
	{
		Application.LoadLevel (level);
		Step ("");
		Step ("");
	}

	// Stops the level's spawner and returns its enemy prefabs, in its order.
	protected static GameObject[] Monsters ()
	{
		MonoBehaviour spawner = GameObject.Find ("wave-text").GetComponent<MonoBehaviour> ();
		spawner.enabled = false;
		if (spawner is InstantiateZombieLv1)
			return new[] { ((InstantiateZombieLv1)spawner).zom, ((InstantiateZombieLv1)spawner).monster };
		if (spawner is InstantiateZombieLv2)
			return ((InstantiateZombieLv2)spawner).monster;
		return ((InstantiateZombieLv3)spawner).monster;
	}

	protected static int Count (string name)
	{
		int count = 0;
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag ("zombie"))
			if (enemy.name == name + " (Clone)")
				count++;
		return count;
	}

	// From the main menu to a level: play, the level's image, start.
	protected static void PlayLevel (int level)
	{
		Tap (400, 336);
		Tap (-32 + 144 * level, 288);
		Tap (544, 96);
	}
}
