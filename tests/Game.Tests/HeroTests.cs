/*
 * Checks the hero's health bar and death, the animator's gun id for each weapon, and the supply
 * drops. Each test enters a level directly and stops its spawner with Monsters, so no spawned
 * enemy can get in the way.
 */
using UnityEngine;
using Xunit;

public class HeroTests : GameTest
{
	[Fact]
	public void DamageShortensTheBarAndDeathEndsTheGameOnce ()
	{
		Enter ("lv1");
		Monsters ();
		DanboHealth hero = Find<DanboHealth> ("danbo");
		GUITexture blood = Find<GUITexture> ("blood");
		Assert.Equal (-400f, Find<GUITexture> ("blood-bar").pixelInset.x);
		Assert.Equal (208f, blood.pixelInset.y);
		hero.Damage (50);
		Step ("");
		Assert.Equal (128f, blood.pixelInset.width);

		// Another 60 damage takes him past 0: a second later there is exactly one game over, and
		// the hero has lost his shooting, his moving and his weapon.
		hero.Damage (60);
		Step ("wait 1");
		Assert.Single (Object.FindObjectsOfType<GameOver> ());
		Assert.NotNull (GameObject.Find ("game-over"));
		Assert.Equal (-64f, Find<GUITexture> ("gameover-mainmenu").pixelInset.x);
		Assert.True (hero.dead);
		Assert.True (hero.GetComponent<Animator> ().GetBool ("dead"));
		Assert.Null (hero.GetComponent<Shoot> ());
		Assert.Null (hero.GetComponent<DanboMoving> ());
		Assert.Null (GameObject.Find ("weapon"));
	}

	[Fact]
	public void AnimatorGunIdFollowsTheWeapon ()
	{
		PlayerPrefs.SetInt ("unlockPoint", 1000);
		Enter ("lv5");
		Monsters ();
		Animator animator = Find<Animator> ("danbo");
		Find<SwitchWeapon> ("SwitchWeapon").maxGunId = 7;
		// The animator's gun id for each of the eight weapons, in weapon order, read before each
		// tap on next.
		int[] gunIds = { 0, 1, 1, 1, 2, 1, 2, 1 };
		for (int i = 0; i < gunIds.Length; i++) {
			Assert.Equal (gunIds [i], animator.GetInteger ("gunId"));
			Tap (448, 48);
		}
	}

	[Fact]
	public void SuppliesDropEveryThirtySecondsAndRestoreWhenReached ()
	{
		Enter ("lv1");
		Monsters ();
		DanboHealth hero = Find<DanboHealth> ("danbo");
		SwitchWeapon weapons = Find<SwitchWeapon> ("SwitchWeapon");
		// Nothing drops at 29.8 s, and by 30.1 s one supply lies at one of the Supply's listed
		// positions.
		Step ("wait 29.8");
		Assert.Null (GameObject.Find ("supply (Clone)"));
		Step ("wait 0.3");
		GameObject supply = GameObject.Find ("supply (Clone)");
		Assert.Contains (supply.transform.position, Find<Supply> ("Supply").supplyPosition);

		// With low health and an empty AK-47, reaching the supply restores at least one of them.
		hero.health = 40;
		weapons.ammo [1] = 0;
		hero.transform.position = supply.transform.position;
		Step ("");
		Assert.Contains ("Supplied", output.ToString ());
		Assert.True (supply.GetComponent<AudioSource> ().isPlaying);
		Assert.True (hero.health == 100 || weapons.ammo [1] == 60);
		Step ("wait 0.2");
		Assert.Null (GameObject.Find ("supply (Clone)"));
		// Supplied is printed only once, though the hero stands on the supply for more than one
		// frame.
		Assert.Single (output.ToString ().Split ('\n'), line => line == "Supplied");
		hero.transform.position = Vector3.zero;
		Step ("wait 29.8");
		Assert.NotNull (GameObject.Find ("supply (Clone)"));
	}
}
