/*
 * Checks the level select: the saved unlock score it shows, the greying of a touched level, and
 * which levels can be started at a given score. Level images sit 144 pixels apart, so lv3 is at x
 * 400 and lv5 at x 688.
 */
using UnityEngine;
using Xunit;

public class LevelSelectTests : GameTest
{
	[Fact]
	public void ShowsTheScoreAndStartsTheTouchedLevel ()
	{
		Tap (400, 336);
		Assert.Equal ("Unlock Score: 0", Find<GUIText> ("unlock-score").text);
		Assert.True (PlayerPrefs.HasKey ("unlockPoint"));

		Step ("256,288,Began");
		Assert.Equal (0.5f, Find<SpriteRenderer> ("lv2").color.r);
		Step ("256,288,Ended");
		Tap (544, 96);
		Assert.Equal ("lv2", Application.loadedLevelName);
	}

	[Fact]
	public void LevelsUnlockOnlyPastTheirScores ()
	{
		// At 200, lv3 is still locked: its image does not grey when tapped, and start stays on the
		// level select.
		PlayerPrefs.SetInt ("unlockPoint", 200);
		Tap (400, 336);
		Assert.NotNull (GameObject.Find ("unlock-lv3"));
		Tap (400, 288);
		Assert.Equal (1f, Find<SpriteRenderer> ("lv3").color.r);
		Tap (544, 96);
		Assert.Equal ("levelselect", Application.loadedLevelName);
		Tap (256, 96);
		Assert.Equal ("mainmenu", Application.loadedLevelName);

		// At 501, lv3 and lv4 are open but lv5 is not, so tapping lv5 and then lv4 starts lv4.
		PlayerPrefs.SetInt ("unlockPoint", 501);
		Tap (400, 336);
		Assert.Null (GameObject.Find ("unlock-lv3"));
		Assert.Null (GameObject.Find ("unlock-lv4"));
		Assert.NotNull (GameObject.Find ("unlock-lv5"));
		Tap (688, 288);
		Tap (544, 288);
		Tap (544, 96);
		Assert.Equal ("lv4", Application.loadedLevelName);
	}
}
