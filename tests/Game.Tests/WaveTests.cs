/*
 * Checks the wave flow driven by the "wave-text" object: the opening banner and its sound, enemies
 * released over time, the next wave held back until the last enemy dies, the banner fading, and
 * the spawn counts for each enemy type once a wave number is forced by reflection.
 */
using UnityEngine;
using Xunit;

public class WaveTests : GameTest
{
	[Fact]
	public void WavesReleaseTheirZombiesAndWaitForTheLastKill ()
	{
		Enter ("lv1");
		GUIText text = Find<GUIText> ("wave-text");
		Assert.Equal ("Wave 1", text.text);
		Assert.True (Find<AudioSource> ("wave-text").isPlaying);
		Step ("wait 2.1");
		Assert.Equal (2, Count ("Zombie"));
		Step ("wait 3");
		Assert.Equal (4, Count ("Zombie"));
		GameObject[] zombies = GameObject.FindGameObjectsWithTag ("zombie");
		// Starting at index 1 kills every zombie but the first, so the 4-second wait must still
		// show Wave 1.
		for (int i = 1; i < zombies.Length; i++)
			zombies [i].GetComponent<Health> ().health = 0;
		Step ("wait 4");
		Assert.Equal ("Wave 1", text.text);
		// Killing the last zombie should start Wave 2 within 3.2 seconds.
		zombies [0].GetComponent<Health> ().health = 0;
		Step ("wait 3.2");
		Assert.Equal ("Wave 2", text.text);
		Step ("wait 9");
		Assert.Equal (8, Count ("Zombie"));
		Assert.Equal (0, Count ("RockMonster"));
	}

	[Fact]
	public void WaveTextFadesThenVanishes ()
	{
		Enter ("lv2");
		GUIText text = Find<GUIText> ("wave-text");
		Step ("wait 1");
		Assert.InRange (text.color.a, 0.55f, 0.65f);
		Step ("wait 2");
		Assert.Equal (0f, text.color.a);
	}

	[Theory]
	[InlineData ("lv1", 1, new[] { 4, 0 })]
	[InlineData ("lv1", 4, new[] { 16, 1 })]
	[InlineData ("lv2", 1, new[] { 5, 0 })]
	[InlineData ("lv2", 4, new[] { 20, 1 })]
	[InlineData ("lv3", 1, new[] { 1, 3, 0 })]
	[InlineData ("lv3", 4, new[] { 16, 12, 1 })]
	public void EachSpawnerReleasesItsCountsForTheWave (string level, int wave, int[] counts)
	{
		Enter (level);
		// GetComponent<MonoBehaviour> returns the first script on the object, and GetField finds
		// only a public "wave" field; if there is none, SetValue throws on null.
		MonoBehaviour spawner = GameObject.Find ("wave-text").GetComponent<MonoBehaviour> ();
		spawner.GetType ().GetField ("wave").SetValue (spawner, wave);
		Step ("wait 25");
		// Names line up with counts by index. For example, lv3 at wave 4 expects 16 Zombie, 12
		// Mummy and 1 RockMonster after 25 seconds.
		string[] names = level == "lv1" ? new[] { "Zombie", "RockMonster" } : level == "lv2" ? new[] { "Mummy", "SandMonster" } : new[] { "Zombie", "Mummy", "RockMonster" };
		for (int i = 0; i < counts.Length; i++)
			Assert.Equal (counts [i], Count (names [i]));
	}
}
