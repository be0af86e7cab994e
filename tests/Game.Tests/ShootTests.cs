/*
 * Checks how each weapon fires: its damage, rate, range and ammo, for the pistol, AK-47, shotgun,
 * flame, grenade and mine. Arm sets the weapon up and returns an enemy prefab, Enemy places a copy
 * as the target, and a space line fires. The weapons field is set by Arm and read by each test
 * afterwards.
 */
using UnityEngine;
using Xunit;

public class ShootTests : GameTest
{
	SwitchWeapon weapons;

	// Enters a level with its spawner stopped, takes its weapon `gunId`, unlocked, with no spread,
	// and waits out the first fire rate; returns the level's first enemy prefab.
	GameObject Arm (int level, int gunId)
	{
		PlayerPrefs.SetInt ("unlockPoint", 1000);
		PlayLevel (level);
		GameObject[] monsters = Monsters ();
		weapons = Find<SwitchWeapon> ("SwitchWeapon");
		weapons.maxGunId = gunId;
		// From gun 0, gunId taps on next reach the wanted weapon, since maxGunId stops the switch
		// there.
		for (int i = 0; i < gunId; i++)
			Tap (448, 48);
		weapons.accuracy [gunId] = 0;
		Step ("wait 1");
		return monsters [0];
	}

	[Fact]
	public void FireButtonShootsTheZombieInFront ()
	{
		Health zombie = Enemy (Arm (1, 0), 5);
		Tap (704, 96);
		// One pistol shot leaves the zombie at 25, and the pistol's count reads -1 afterwards.
		Assert.Equal (25, zombie.health);
		Assert.Equal (-1, weapons.ammo [0]);
	}

	[Fact]
	public void SingleBulletKeepsItsRateRangeAndAmmo ()
	{
		GameObject prefab = Arm (1, 1);
		Health zombie = Enemy (prefab, 5);
		zombie.health = 120;
		// Two space lines in a row fire once, as the second comes within the fire rate: 120 - 50 =
		// 70, and one round spent.
		Step ("space");
		Step ("space");
		Assert.Equal (70, zombie.health);
		Assert.Equal (59, weapons.ammo [1]);
		// Spaced 0.2 s apart, each space fires again: 70, then 20, then -30; once dead, the zombie
		// takes no more.
		Step ("wait 0.2");
		Step ("space");
		Step ("wait 0.2");
		Step ("space");
		Assert.Equal (-30, zombie.health);
		Step ("wait 0.2");
		Step ("space");
		Assert.Equal (-30, zombie.health);

		// At 17 units the shot still reaches, leaving the far zombie at 50.
		Health far = Enemy (prefab, 17);
		Step ("wait 0.2");
		Step ("space");
		Assert.Equal (50, far.health);

		// With no ammo, a zombie back at 5 units takes nothing, and the count stays at 0.
		weapons.ammo [1] = 0;
		far.transform.position = new Vector3 (0, 0, 5);
		Step ("wait 0.2");
		Step ("space");
		Assert.Equal (50, far.health);
		Assert.Equal (0, weapons.ammo [1]);
	}

	[Fact]
	public void ShotgunFiresFivePelletsForOneAmmo ()
	{
		Health zombie = Enemy (Arm (1, 2), 5);
		zombie.health = 1000;
		Step ("space");
		// One shot takes 150, 30 for each of five pellets, while ammo drops by one, to 19.
		Assert.Equal (850, zombie.health);
		Assert.Equal (19, weapons.ammo [2]);
	}

	[Fact]
	public void FlameBurnsZombiesWithinItsReachWhileAmmoLasts ()
	{
		GameObject mummy = Arm (4, 2);
		Health near = Enemy (mummy, 3);
		Health far = Enemy (mummy, 6);
		// One burst reaches the mummy at 3 units but not the one at 6, taking 20 and leaving 29
		// ammo; with none left, it does nothing.
		Step ("space");
		Assert.Equal (80, near.health);
		Assert.Equal (100, far.health);
		Assert.Equal (29, weapons.ammo [2]);
		weapons.ammo [2] = 0;
		Step ("space");
		Assert.Equal (80, near.health);
	}

	[Fact]
	public void GrenadeExplodesAfterTwoSeconds ()
	{
		Health zombie = Enemy (Arm (4, 3), 4);
		zombie.health = 1000;
		Step ("space");
		// For 1.9 s the grenade lies whole; by 2.1 s it has gone off, losing collider and
		// renderer, playing its sound and taking 100.
		Step ("wait 1.9");
		GameObject grenade = GameObject.Find ("grenade (Clone)");
		Assert.NotNull (grenade.GetComponent<BoxCollider> ());
		Assert.Equal (1000, zombie.health);
		Step ("wait 0.2");
		Assert.Null (grenade.GetComponent<BoxCollider> ());
		Assert.Null (grenade.GetComponent<MeshRenderer> ());
		Assert.True (grenade.GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (900, zombie.health);
		// A second later the grenade is gone and has done no further damage.
		Step ("wait 1");
		Assert.Null (GameObject.Find ("grenade (Clone)"));
		Assert.Equal (900, zombie.health);

		weapons.ammo [3] = 0;
		Step ("space");
		Assert.Null (GameObject.Find ("grenade (Clone)"));
		Assert.Equal (0, weapons.ammo [3]);
	}

	[Fact]
	public void MineGoesOffOnceWhenAZombieWalksIn ()
	{
		Health zombie = Enemy (Arm (5, 6), 4);
		zombie.health = 1000;
		Step ("space");
		// Nothing happens in the first second; by 3.5 s the zombie has set off the mine, taking
		// 100, and the mine is gone.
		Step ("wait 1");
		Assert.Equal (1000, zombie.health);
		Step ("wait 2.5");
		Assert.Equal (900, zombie.health);
		Assert.Null (GameObject.Find ("mine (Clone)"));

		// With no mine ammo, space lays nothing.
		weapons.ammo [6] = 0;
		Step ("space");
		Assert.Null (GameObject.Find ("mine (Clone)"));
	}
}
