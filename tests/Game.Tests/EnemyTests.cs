/*
 * Checks how enemies chase and hurt the hero, how they die and score, and the timing and damage of
 * each kind's attack. Enemies either come from the level's own spawner or are prefab copies placed
 * in front of the hero by Enemy once Monsters has stopped that spawner.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
	[Fact]
	public void ZombiesChaseAttackDieAndScoreWhenGone ()
	{
		Enter ("lv1");
		DanboHealth hero = Find<DanboHealth> ("danbo");
		// Sixteen seconds are enough for the spawned zombies to reach the hero and hurt him.
		Step ("wait 16");
		Assert.True (hero.health < 100);
		GameObject[] zombies = GameObject.FindGameObjectsWithTag ("zombie");
		Assert.Equal (4, zombies.Length);
		foreach (GameObject zombie in zombies)
			zombie.GetComponent<Health> ().Damage (100);
		Step ("");
		Assert.True (zombies [0].GetComponent<Animator> ().GetBool ("dead"));
		Assert.Null (zombies [0].GetComponent<BoxCollider> ());
		// Kills add to the score only when the bodies go, between 2.8 and 3.1 seconds after the
		// deaths.
		Step ("wait 2.8");
		Assert.Equal (0, hero.score);
		Step ("wait 0.3");
		Assert.Equal (4, hero.score);
	}

	[Fact]
	public void EachEnemyAttacksFromItsRangeAtItsRate ()
	{
		Enter ("lv1");
		DanboHealth hero = Find<DanboHealth> ("danbo");
		// At 3.5 units, lv1's second monster first hits for 30 between 0.4 and 0.6 s, and again
		// between 0.9 and 1.2 s: 100, then 70, then 40.
		Enemy (Monsters () [1], 3.5f);
		Step ("wait 0.4");
		Assert.Equal (100, hero.health);
		Step ("wait 0.2");
		Assert.Equal (70, hero.health);
		Step ("wait 0.3");
		Assert.Equal (70, hero.health);
		Step ("wait 0.3");
		Assert.Equal (40, hero.health);

		Enter ("lv2");
		hero = Find<DanboHealth> ("danbo");
		GameObject[] monsters = Monsters ();
		Health mummy = Enemy (monsters [0], 1.5f);
		Step ("wait 0.4");
		Assert.Equal (100, hero.health);
		Step ("wait 0.2");
		Assert.Equal (70, hero.health);
		mummy.health = 0;
		hero.health = 100;
		// With the mummy's health at 0 and the hero back to 100, lv2's second monster at 2.5 units
		// hits for 40 between 1.4 and 1.7 s, and again between 2.5 and 2.9 s.
		Enemy (monsters [1], 2.5f);
		Step ("wait 1.4");
		Assert.Equal (100, hero.health);
		Step ("wait 0.3");
		Assert.Equal (60, hero.health);
		Step ("wait 0.8");
		Assert.Equal (60, hero.health);
		Step ("wait 0.4");
		Assert.Equal (20, hero.health);
		// Once the hero is at 0, further attacks leave his health at 0 rather than taking it
		// below.
		hero.health = 0;
		Step ("wait 1.2");
		Assert.Equal (0, hero.health);

		Enter ("lv4");
		hero = Find<DanboHealth> ("danbo");
		Health egypt = Enemy (Monsters () [1], 3.5f);
		Step ("wait 0.4");
		Assert.Equal (100, hero.health);
		Step ("wait 0.2");
		Assert.True (egypt.GetComponent<Animator> ().GetBool ("attacking"));
		Assert.Equal (80, hero.health);
		Step ("wait 0.6");
		Assert.InRange (hero.health, 20, 40);
	}

	/// <summary>
	/// Kills one monster by setting its health to 0 and the other through Damage, then expects both
	/// to lose agent, rigidbody and collider, to leave the hero unharmed, and to score 2 once they
	/// are gone.
	/// </summary>
	[Fact]
	public void SandMonsterAndEgyptLoseAgentAndBodyWhenDead ()
	{
		Enter ("lv5");
		GameObject[] monsters = Monsters ();
		Health sand = Enemy (monsters [1], 1.5f);
		Health egypt = Enemy (monsters [2], 10);
		sand.health = 0;
		Step ("");
		egypt.Damage (300);
		Step ("wait 1.1");
		Assert.Equal (100, Find<DanboHealth> ("danbo").health);
		foreach (Health dead in new[] { sand, egypt }) {
			Assert.True (dead.GetComponent<Animator> ().GetBool ("dead"));
			Assert.Null (dead.GetComponent<NavMeshAgent> ());
			Assert.Null (dead.GetComponent<Rigidbody> ());
			Assert.Null (dead.GetComponent<BoxCollider> ());
		}
		Step ("wait 2");
		Assert.Equal (2, Find<DanboHealth> ("danbo").score);
	}
}
