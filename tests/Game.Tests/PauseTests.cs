/*
 * Checks the pause button and its menu: pausing stops game time, resume starts it again, and main
 * menu saves the kills.
 */
using UnityEngine;
using Xunit;

public class PauseTests : GameTest
{
	[Fact]
	public void PauseStopsTimeAndResumeRestoresIt ()
	{
		PlayLevel (1);
		Step ("wait 3");
		Tap (750, 430);
		Assert.Equal (0f, Time.timeScale);
		Assert.NotNull (GameObject.Find ("pause-menu"));
		Assert.Null (GameObject.Find ("pause-button"));
		GameObject zombie = GameObject.FindGameObjectWithTag ("zombie");
		Vector3 at = zombie.transform.position;
		int zombies = GameObject.FindGameObjectsWithTag ("zombie").Length;
		// While paused, two seconds pass with no zombie moving and none spawned.
		Step ("wait 2");
		Assert.Equal (at, zombie.transform.position);
		Assert.Equal (zombies, GameObject.FindGameObjectsWithTag ("zombie").Length);

		Tap (400, 292);
		// Time scale is back to 1 one frame after the resume tap.
		Step ("");
		Assert.Equal (1f, Time.timeScale);
		Assert.Null (GameObject.Find ("pause-menu"));
		Assert.NotNull (GameObject.Find ("pause-button"));
	}

	[Fact]
	public void MainMenuFromPauseSavesTheKills ()
	{
		PlayLevel (1);
		// A tap at 699,430 leaves time running, while one at 799,479 still pauses.
		Tap (699, 430);
		Assert.Equal (1f, Time.timeScale);
		Find<DanboHealth> ("danbo").score = 3;
		Tap (799, 479);
		Assert.Equal (0f, Time.timeScale);
		Tap (400, 188);
		Assert.Equal ("mainmenu", Application.loadedLevelName);
		Assert.Equal (3, PlayerPrefs.GetInt ("unlockPoint"));
	}
}
