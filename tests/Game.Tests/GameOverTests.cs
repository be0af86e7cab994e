/*
 * Plays to a game over and checks the kill count it shows, its main menu button greying on touch,
 * and the kills reaching the level select as its unlock score.
 */
using UnityEngine;
using Xunit;

public class GameOverTests : GameTest
{
	[Fact]
	public void MainMenuButtonSavesTheKillsForTheLevelSelect ()
	{
		PlayLevel (1);
		Find<DanboHealth> ("danbo").score = 5;
		Find<DanboHealth> ("danbo").health = 0;
		Step ("");
		Step ("");
		Assert.Equal ("You killed: 5", Find<GUIText> ("GameOver (Clone)").text);

		Step ("400,90,Began");
		Assert.Equal (0.5f, Find<GUITexture> ("gameover-mainmenu").color.a);
		Step ("400,90,Canceled");
		Assert.Equal (1f, Find<GUITexture> ("gameover-mainmenu").color.a);
		Tap (400, 90);
		Assert.Equal ("mainmenu", Application.loadedLevelName);
		Tap (400, 336);
		Assert.Equal ("Unlock Score: 5", Find<GUIText> ("unlock-score").text);

		// The unlock score survives a restart of the game, so it is read back from the saved
		// prefs.
		Scenes.Start ();
		Tap (400, 336);
		Assert.Equal ("Unlock Score: 5", Find<GUIText> ("unlock-score").text);
	}
}
