/*
 * Checks that crossing score thresholds unlocks weapon upgrades. Each test enters a level, writes
 * the score straight onto the "danbo" health component, steps the game, and then reads the
 * "upgrage-text" notice and the SwitchWeapon arrays. A large score jump is expected to announce
 * one upgrade per step, ending with every gun unlocked and reachable by tapping.
 */
using UnityEngine;
using Xunit;

public class UpgrageTests : GameTest
{
	[Fact]
	public void ReachingAThresholdShowsTheUpgradeAndAppliesIt ()
	{
		Enter ("lv1");
		SwitchWeapon weapons = Find<SwitchWeapon> ("SwitchWeapon");
		GUIText notice = Find<GUIText> ("upgrage-text");
		// A score of 6 leaves the notice empty and 7 shows the first of 15, so the first lv1
		// threshold lies between the two.
		Find<DanboHealth> ("danbo").score = 6;
		Step ("");
		Assert.Equal ("", notice.text);
		Find<DanboHealth> ("danbo").score = 7;
		Step ("");
		Assert.Equal ("[1/15]Upgrage: Pistol x2 damage", notice.text);
		Assert.True (notice.color.a > 250);
		Assert.Equal (50, weapons.damage [0]);
		// The fade-out after the wait must not undo the upgrade, so damage and fire rate are
		// checked again.
		Step ("wait 20");
		Assert.Equal (0f, notice.color.a);
		Assert.Equal (50, weapons.damage [0]);
		Assert.Equal (0.5f, weapons.fireRate [0]);
	}

	[Theory]
	[InlineData ("lv1", 15, "[15/15]Upgrage: Shotgun spread shot")]
	[InlineData ("lv2", 12, "[12/12]Upgrage: Shotgun spread shot")]
	[InlineData ("lv3", 16, "[16/16]Upgrage: Ak 47 more ammo")]
	[InlineData ("lv4", 12, "[11/11]Upgrage: Grenade")]
	[InlineData ("lv5", 21, "[21/21]Upgrage: Gatling Gun more ammo")]
	public void AScoreJumpGrantsEveryUpgradeOnePerFrame (string level, int upgrades, string last)
	{
		Enter (level);
		SwitchWeapon weapons = Find<SwitchWeapon> ("SwitchWeapon");
		GUIText notice = Find<GUIText> ("upgrage-text");
		// A score of 1000 passes every threshold at once.
		Find<DanboHealth> ("danbo").score = 1000;
		// Runs upgrades minus one steps, so for lv1 the first 14 steps stop short of "[15/15]" and
		// only the 15th shows it.
		for (int i = 1; i < upgrades; i++)
			Step ("");
		Assert.NotEqual (last, notice.text);
		Step ("");
		Assert.Equal (last, notice.text);
		Assert.Equal (weapons.maxSize, weapons.maxGunId);
		// One more step with nothing left to grant keeps the last notice.
		Step ("");
		Assert.Equal (last, notice.text);
		// Each tap at (448, 48) is expected to move gunId up by one, up to maxSize.
		for (int i = 0; i < weapons.maxSize; i++)
			Tap (448, 48);
		Assert.Equal (weapons.maxSize, weapons.gunId);
	}
}
