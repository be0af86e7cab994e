/*
 * Checks the main menu's buttons: each one greys on touch and acts only on release, by printing a
 * url line, quitting with the prefs saved, or loading the level select.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
	[Fact]
	public void PlaySharesAndQuitsFromItsButtons ()
	{
		Tap (400, 120);
		string shared = output.ToString ();
		Assert.Contains ("url https://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&link=", shared);
		Assert.Contains ("&caption=I%20just%20played%20this%20fun%20game.%20Play%20with%20me%20friends!", shared);
		Assert.Contains ("&redirect_uri=https://facebook.com/", shared);

		// Quitting writes the prefs file, so the value set just before shows up in it.
		PlayerPrefs.SetInt ("unlockPoint", 7);
		Tap (400, 48);
		Assert.True (Application.quitRequested);
		Assert.Contains ("unlockPoint=7", File.ReadAllText (PlayerPrefs.path));

		Tap (400, 336);
		Assert.Equal ("levelselect", Application.loadedLevelName);
	}

	[Fact]
	public void ButtonsGreyOnTouchAndActOnlyOnRelease ()
	{
		Step ("400,264,Began");
		Assert.Equal (0.5f, Find<SpriteRenderer> ("rate-button").color.r);
		Assert.DoesNotContain ("url", output.ToString ());
		Step ("400,264,Ended");
		Assert.Equal (1f, Find<SpriteRenderer> ("rate-button").color.r);
		Assert.Contains ("url market://details?id=", output.ToString ());

		// A cancelled touch restores the button's colour and does nothing else.
		Step ("400,192,Began");
		Step ("400,192,Canceled");
		Assert.Equal (1f, Find<SpriteRenderer> ("more-games-button").color.r);
		Assert.DoesNotContain ("developer", output.ToString ());
		Tap (400, 192);
		Assert.Contains ("url https://play.google.com/store/apps/developer?id=Example+Developer", output.ToString ());

		// A tap away from every button leaves the main menu loaded.
		Tap (100, 400);
		Assert.Equal ("mainmenu", Application.loadedLevelName);
	}
}
