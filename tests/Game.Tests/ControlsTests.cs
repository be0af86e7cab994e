/*
 * Drives the level's touch controls through input lines and checks what they do to the hero, the
 * camera and the weapon switch. Each test reaches a level from the main menu, finds the control's
 * object by name, then asserts stick values, headings, positions and animator flags after set
 * frames. A touch line gives x, y and a phase, several touches share a line separated by spaces,
 * and an empty line runs a frame with the finger lifted.
 */
using UnityEngine;
using Xunit;

public class ControlsTests : GameTest
{
	[Fact]
	public void StickTurnsAndWalksTheHero ()
	{
		// Start lv1 and touch the stick on the level's first frame.
		Tap (400, 336);
		Tap (112, 288);
		// The start button is released with no empty frame after it, unlike in PlayLevel, which is
		// what puts the next touch on the level's first frame.
		Step ("544,96,Began");
		Step ("544,96,Ended");
		Joystick stick = Find<Joystick> ("Single Joystick");
		Transform hero = GameObject.Find ("danbo").transform;
		// A drag 140 pixels right of where the touch began gives a full right deflection: x 1, y
		// 0.
		Step ("260,225,Began");
		Step ("400,225,Moved");
		Assert.Equal (1f, stick.position.x);
		Assert.Equal (0f, stick.position.y);
		float x = hero.position.x;
		for (int i = 0; i < 30; i++)
			Step ("400,225,Stationary");
		// Thirty held frames turn the hero to face +x, 90 degrees, and carry him 3 units along x;
		// the last argument allows for float error to 3 places.
		Assert.Equal (90f, hero.eulerAngles.y, 3);
		Assert.Equal (3f, hero.position.x - x, 3);
		Assert.True (hero.GetComponent<Animator> ().GetBool ("walking"));
		// Release recentres the stick at once, but walking reads as off only after one more frame.
		Step ("400,225,Ended");
		Assert.Equal (0f, stick.position.x);
		Step ("");
		Assert.False (hero.GetComponent<Animator> ().GetBool ("walking"));
	}

	[Fact]
	public void CameraFollowsTheHeroUpToItsLimits ()
	{
		PlayLevel (1);
		Transform hero = GameObject.Find ("danbo").transform;
		Transform camera = GameObject.Find ("Main Camera").transform;
		// With the hero at (3, 0, 4), the camera settles over him at x 3 and 5 units behind in z
		// (4 - 5 = -1), at a height of 10.
		hero.position = new Vector3 (3, 0, 4);
		Step ("wait 3");
		Assert.Equal (3f, camera.position.x, 2);
		Assert.Equal (-1f, camera.position.z, 2);
		Assert.Equal (10f, camera.position.y);
		// Far out at (25, -30), the camera is expected to stay at x 3, z -1, so the earlier spot
		// already lies at its limits.
		hero.position = new Vector3 (25, 0, -30);
		Step ("wait 3");
		Assert.Equal (3f, camera.position.x, 2);
		Assert.Equal (-1f, camera.position.z, 2);
	}

	[Fact]
	public void StickClampsAppliesItsDeadZoneAndCountsTaps ()
	{
		PlayLevel (1);
		Joystick stick = Find<Joystick> ("Single Joystick");
		Transform hero = GameObject.Find ("danbo").transform;
		Step ("200,225,Began");
		// Dragging far left and up clamps both axes to the ends of their range; a cancelled touch
		// resets the stick, just as a release does.
		Step ("0,600,Moved");
		Assert.Equal (-1f, stick.position.x);
		Assert.Equal (1f, stick.position.y);
		Step ("0,600,Canceled");
		Assert.Equal (0f, stick.position.y);

		// With a 0.2 dead zone, a touch that begins 10 pixels off centre reads 0, and a drag out
		// to 285 gives 0.75 once normalized.
		stick.deadZone = new Vector2 (0.2f, 0.2f);
		stick.normalize = true;
		Step ("235,225,Began");
		Assert.Equal (0f, stick.position.x);
		Step ("285,225,Moved");
		Assert.Equal (0.75f, stick.position.x, 3);
		Step ("");
		Assert.Equal (0f, stick.position.x);

		stick.deadZone = Vector2.zero;
		float x = hero.position.x;
		// Without a dead zone, one held frame turns the hero to face -x (270 degrees) but does not
		// move him along x yet.
		Step ("195,225,Began");
		Step ("195,225,Stationary");
		Assert.Equal (-0.4f, stick.position.x, 3);
		Assert.Equal (270f, hero.eulerAngles.y, 3);
		Assert.Equal (x, hero.position.x);

		// A tap followed by a new touch at the same spot counts as 2 taps; half a second without a
		// touch resets the count to 0.
		Step ("wait 0.5");
		Tap (225, 225);
		Step ("225,225,Began");
		Assert.Equal (2, stick.tapCount);
		Step ("wait 0.5");
		Assert.Equal (0, stick.tapCount);
	}

	[Fact]
	public void InnerRoundTurnsTheHeroAndEasesBack ()
	{
		PlayLevel (1);
		GUITexture inner = Find<GUITexture> ("moving-round-in");
		Animator animator = Find<Animator> ("danbo");
		Assert.Equal (-352f, inner.pixelInset.x);
		Assert.Equal (-192f, inner.pixelInset.y);
		// Dragged up and left, the round follows the finger; held with the fire button, it keeps
		// walking and turns the hero toward its offset.
		Step ("56,136,Moved");
		Assert.Equal (-392f, inner.pixelInset.x);
		Assert.Equal (-152f, inner.pixelInset.y);
		// The second touch on the line holds the fire button at 704,96 while the round stays where
		// it was dragged.
		Step ("56,136,Moved 704,96,Stationary");
		// The offset of -40 in x and +40 in y, equal parts left and up, gives the 315 degree
		// heading.
		Assert.Equal (315f, animator.transform.eulerAngles.y, 3);
		Assert.True (animator.GetBool ("walking"));
		Assert.Equal (-392f, inner.pixelInset.x);

		// Held still without the fire button, walking stops and the round eases halfway back
		// toward its rest, from -392 to -372 and from -152 to -172.
		Step ("56,136,Stationary");
		Assert.False (animator.GetBool ("walking"));
		Assert.Equal (-372f, inner.pixelInset.x);
		Assert.Equal (-172f, inner.pixelInset.y);
	}

	[Fact]
	public void NextAndPreviousSwitchOnlyAmongUnlockedWeapons ()
	{
		PlayLevel (1);
		SwitchWeapon weapons = Find<SwitchWeapon> ("SwitchWeapon");
		GUIText info = Find<GUIText> ("weapon-info");
		Tap (448, 48);
		Assert.Equal (0, weapons.gunId);
		Assert.Equal ("Pistol\nunlimited", info.text);
		Assert.Null (GameObject.Find ("weapon1"));

		// Raising maxGunId to 2 unlocks guns 1 and 2, and a touch that begins and then holds on
		// next is already enough to switch.
		weapons.maxGunId = 2;
		Step ("448,48,Began");
		Step ("448,48,Stationary");
		Assert.Equal (1, weapons.gunId);
		Assert.Equal ("AK-47\n60", info.text);
		Assert.Null (GameObject.Find ("weapon0"));
		Assert.NotNull (GameObject.Find ("weapon1"));
		// Two more taps from gun 1 reach only 2, the highest one unlocked.
		Tap (448, 48);
		Tap (448, 48);
		Assert.Equal (2, weapons.gunId);
		Tap (400, 48);
		Assert.Equal (1, weapons.gunId);
		Assert.Null (GameObject.Find ("weapon2"));
		// Two taps back from gun 1 stop at 0, so previous does not wrap around to the top.
		Tap (400, 48);
		Tap (400, 48);
		Assert.Equal (0, weapons.gunId);
		Assert.NotNull (GameObject.Find ("weapon0"));
	}
}
