using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

// One test a job, from the start, as a user plays it.
public class JobTests : Play
{
	// Plays from 4 up to the catch that brings the right jelly in.
	static void TwoJellies()
	{
		Round(4);
		Game.Wait(3.1f);
		SteerTo(Candies().Single().transform.position.x);
		Game.Wait(3);
		Assert.Equal(5, Manager.Score);
	}

	[Fact]
	public void SplashScreensLeadToTheMenu()
	{
		Game.Start("Pregame");
		Game.Wait(1.1f);
		// In total time: Loading.. shows at 1.1 s, gameConfigsDllJar1 has loaded by 3.1 s, Loading
		// by 8.1 s and Menu by 9.2 s.
		Assert.Equal("Loading..", Text("loadingTxt"));
		Game.Wait(2);
		Assert.Equal("gameConfigsDllJar1", Application.loadedLevelName);
		Game.Wait(5);
		Assert.Equal("Loading", Application.loadedLevelName);
		Game.Wait(1.1f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void MenuIntroPlaysInOrderWithTheSavedMute()
	{
		Game.Start("Pregame");
		// The pref is saved before the menu loads, so the menu reads it on waking; 1 gives muted
		// music.
		PlayerPrefs.SetInt("Music", 1);
		Load("Menu");
		var music = BGSoundManager.Instance.audio;
		Assert.True(music.isPlaying && music.loop && music.mute);
		Assert.Equal("menuMusic", music.clip.name);
		Assert.Contains("gameConfigs.runActions MENU_page: no ad", Log);
		// MainJelly starts at zero height and tweens in, and the titles and buttons then appear in
		// turn, checked at 1.6, 2.8 and 4.8 seconds.
		Assert.Equal(0, Obj("MainJelly").transform.localScale.y);
		Game.Wait(1.6f);
		Assert.True(Obj("MainJelly").transform.localScale.y > 0.5f);
		Assert.False(Active("Title0"));
		Game.Wait(1.2f);
		Assert.True(Active("Title2"));
		Assert.False(Active("Play"));
		Game.Wait(2);
		Assert.True(Active("MoreGames"));
	}

	[Fact]
	public void PlayButtonStartsTheJellyGame()
	{
		Menu();
		Game.Tap(240, 320);
		Assert.Equal("JellyGame", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsOpenWithTheSavedTogglesAndClose()
	{
		Menu();
		// Saved after the menu is up but before settings open, so the toggles read it as the panel
		// opens: Music gets _Progress 1, and Sound, with nothing saved, gets 0.
		PlayerPrefs.SetInt("Music", 1);
		OpenSettings();
		Assert.True(Active("SettingsTint"));
		Assert.Equal(Vector3.one, Obj("Music").transform.localScale);
		Assert.Equal(1, Obj("Music").renderer.material.GetFloat("_Progress"));
		Assert.Equal(0, Obj("Sound").renderer.material.GetFloat("_Progress"));
		Assert.Contains("store.checkLocks NoAdsDone=false", Log);
		// Clearing the log makes the second Contains prove checkLocks runs again on close, not
		// only on open.
		Log.Clear();
		Game.Tap(416, 600);
		Game.Wait(1.5f);
		Assert.False(Active("SettingsTint"));
		Assert.Equal(Vector3.zero, Obj("Music").transform.localScale);
		Assert.Contains("store.checkLocks NoAdsDone=false", Log);
	}

	[Fact]
	public void MusicAndSoundTogglesSaveAndMute()
	{
		Menu();
		OpenSettings();
		// (160, 480) is the Music toggle and (320, 480) the Sound one; each tap flips the saved
		// int between 0 and 1, so the second pair of taps brings both back to 0 and unmutes.
		Game.Tap(160, 480);
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.True(BGSoundManager.Instance.IsMute);
		Assert.Equal(1, Obj("Music").renderer.material.GetFloat("_Progress"));
		Game.Tap(320, 480);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.True(SoundManager.Instance.IsMute);
		Game.Tap(160, 480);
		Game.Tap(320, 480);
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.False(BGSoundManager.Instance.IsMute || SoundManager.Instance.IsMute);
		Assert.Equal(0, Obj("Sound").renderer.material.GetFloat("_Progress"));
		Assert.Equal("button", SoundManager.Instance.audio.played.name);
	}

	[Fact]
	public void HelpOpensAndCloses()
	{
		Menu();
		Game.Tap(400, 220);
		Game.Wait(0.6f);
		Assert.True(Active("HowToPlay") && Active("HelpTint"));
		Assert.Equal(Vector3.one, Obj("HowToPlay").transform.localScale);
		Game.Tap(416, 680);
		Game.Wait(0.6f);
		Assert.False(Active("HelpTint"));
		Assert.Equal(Vector3.zero, Obj("HowToPlay").transform.localScale);
	}

	[Fact]
	public void LeaderboardSignsInFirstThenShows()
	{
		Menu();
		// The first tap only signs in; the leaderboard shows on the second tap, once
		// GSConfig.isSignG is set.
		Game.Tap(240, 120);
		Assert.True(GSConfig.isSignG);
		Assert.DoesNotContain("PlayGameServices.showLeaderboards", Log);
		Game.Tap(240, 120);
		Assert.Contains("PlayGameServices.showLeaderboards", Log);
	}

	[Fact]
	public void MoreGamesOpensTheStoreSearch()
	{
		Menu();
		Game.Tap(400, 120);
		Assert.Equal("market://search?q=pub:Example Studio", Application.openedURL);
	}

	[Fact]
	public void NoAdsStaysUnpaidAndRestoreAnswers()
	{
		Menu();
		Game.Tap(80, 220);
		Assert.Contains("store.CheckStore: not purchased", Log);
		Assert.Equal("false", PlayerPrefs.GetString("NoAdsDone"));
		OpenSettings();
		Game.Tap(240, 400);
		Assert.Contains("Restore button clicked", Log);
	}

	[Fact]
	public void SoundIconClickTogglesAllAudio()
	{
		Menu();
		// Click, not Tap, works the sound icon; two clicks take the volume from 1 to 0 and back,
		// saving the strings Off and then On.
		Game.Click(432, 760);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("Off", PlayerPrefs.GetString("Sound"));
		Assert.Equal("SoundOff", Obj("SoundOnOff").guiTexture.texture.name);
		Game.Click(432, 760);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("On", PlayerPrefs.GetString("Sound"));
	}

	[Fact]
	public void ButtonShowsItsHoverTexture()
	{
		Menu();
		// Game.Mouse moves the pointer without a click; the hover raycast in Player.Frame finds
		// the Play box under (240, 320), and moving to (10, 10) leaves it, which puts the plain
		// texture back.
		Game.Mouse(240, 320);
		Assert.Equal("PlayHover", Texture("Play"));
		Game.Mouse(10, 10);
		Assert.Equal("Play", Texture("Play"));
	}

	[Fact]
	public void TapsSteerOneJellyThenEachHalfItsOwn()
	{
		Round();
		// With one jelly, two taps on the right half land it at -2.47 and then -0.93. With two
		// jellies, a tap at x 400 moves only JellyRJ, to 2.26, and one at 100 moves only Jelly.
		Game.Tap(300, 400);
		Game.Wait(0.6f);
		Assert.Equal(-2.47f, X("Jelly"), 2);
		Game.Tap(300, 400);
		Game.Wait(0.6f);
		Assert.Equal(-0.93f, X("Jelly"), 2);

		TwoJellies();
		float left = X("Jelly");
		Game.Tap(400, 400);
		Game.Wait(0.6f);
		Assert.Equal(2.26f, X("JellyRJ"), 2);
		Assert.Equal(left, X("Jelly"));
		Game.Tap(100, 400);
		Game.Wait(0.6f);
		Assert.NotEqual(left, X("Jelly"));
	}

	[Fact]
	public void FirstRunHelpsPauseUntilATap()
	{
		Game.Start("JellyGame");
		// The first run has no FirstHelp pref, so at 4.7 s the game pauses with timeScale 0. While
		// paused, Player.Frame gives deltaTime 0 and nothing moves, until the tap saves the pref
		// and sets timeScale back to 1. After the first catch (score 1) the game pauses again for
		// SpecialHelp.
		Game.Wait(4.7f);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Active("FirstHelp"));
		Game.Tap(100, 400);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("FirstHelp"));
		Game.Wait(3);
		Assert.False(Active("FirstHelp"));
		Assert.Equal(1, Manager.Score);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Active("SpecialHelp"));
		Game.Tap(100, 400);
		Game.Wait(2.5f);
		Assert.Equal(1, PlayerPrefs.GetInt("SpecialHelp"));
		Assert.False(Active("SpecialHelp"));
		Assert.Equal(2, Manager.PlayerType);
	}

	[Fact]
	public void SpawnerDropsCandiesFromThePipe()
	{
		Round();
		Game.Wait(3.1f);
		var candy = Candies().Single();
		// The candy drops straight below the pipe, at one of the two x values the single jelly
		// steers to, and 3 seconds later a second one has come.
		Assert.Contains(candy.transform.position.x, new[] { -2.47f, -0.93f });
		Assert.Equal(candy.transform.position.x, X("SpawnPipe"));
		Assert.Equal("spawn", SoundManager.Instance.audio.played.name);
		Game.Wait(3);
		Assert.Equal(2, Candies().Count());
	}

	[Fact]
	public void CatchesScoreAndPowerSwitchesColour()
	{
		Round(0, false);
		// Candies are placed with Drop at -0.93, under the jelly. A blue catch scores, pwr turns
		// the jelly pink (PlayerType 2), and a blue catch after that ends the round.
		Drop("blue", -0.93f);
		Game.Wait(0.6f);
		Assert.Equal(1, Manager.Score);
		Assert.Equal(1, PlayerPrefs.GetInt(Manager.LevelScore));
		Assert.Equal("1", Text("ScoreText"));
		Drop("pwr", -0.93f);
		Game.Wait(0.6f);
		Assert.Equal(2, Manager.PlayerType);
		Assert.Equal("PinkJelly", Texture("Jelly"));
		Drop("blue", -0.93f);
		Game.Wait(0.6f);
		Assert.True(Manager.IsGameFinished);
	}

	[Fact]
	public void MissedCandiesBurstAtTheBottom()
	{
		Round(0, false);
		// Drops at -2.47 miss the jelly. A missed pink bursts without ending the round, and a
		// missed power candy counts in CarResponse1.NoTakePowerRJ. Only the missed blue ends it.
		Drop("pink", -2.47f);
		Drop("pwr", -2.47f, -1.5f);
		Game.Wait(2);
		Assert.Empty(Candies("pink"));
		Assert.False(Manager.IsGameFinished);
		Assert.Equal(1, CarResponse1.NoTakePowerRJ);
		Drop("blue", -2.47f);
		Game.Wait(2);
		Assert.True(Manager.IsGameFinished);
	}

	[Fact]
	public void SecondJellyJoinsAtFiveAndLeavesAtFifteen()
	{
		TwoJellies();
		Assert.True(Manager.IsTwoJelliesPlayStarted);
		Game.Wait(0.5f);
		Assert.Equal(0, X("Main Camera"), 2);
		Game.Wait(1.6f);
		Assert.Contains(Candies(), c => c.transform.position.x > 0);

		// The spawners stop and the live candies go, so the step from 14 to 15 comes from the two
		// drops alone. Each drop takes its jelly's colour. At 15 the second jelly leaves, the
		// candy aimed at it is gone, and the camera moves from 0 to -1.7.
		enemyBirth1.Instance.stopSpawn();
		enemyBirth2.Instance.stopSpawn();
		foreach (var c in Candies())
			Object.Destroy(c);
		Manager.Score = 14;
		var stray = Drop(Manager.PlayerRJType == 1 ? "blue" : "pink", X("JellyRJ"), -1);
		Drop(Manager.PlayerType == 1 ? "blue" : "pink", X("Jelly"));
		Game.Wait(1.2f);
		Assert.False(Manager.IsTwoJelliesPlayStarted);
		Assert.False(stray);
		Assert.False(Manager.IsGameFinished);
		Assert.Equal(15, Manager.Score);
		Assert.Equal(-1.7f, X("Main Camera"), 2);
	}

	[Fact]
	public void GameOverPanelShowsTheRoundAndPlaysAgain()
	{
		// Starting at 3 with a saved best of 7, a pink drop ends the round, and the panel shows 3,
		// 7 and the Good texture.
		Round(3, false);
		Assert.False(Active("Awesome"));
		PlayerPrefs.SetInt("BestScore", 7);
		Drop("pink", -0.93f);
		Game.Wait(2.5f);
		Assert.True(Active("Retry") && Active("Score") && Active("Awesome"));
		Assert.Equal("3", Text("Score"));
		Assert.Equal("7", Text("BestScore"));
		Assert.Equal("Good", Texture("Awesome"));
		Game.Tap(240, 200);
		// The extra frame gives the scene load asked for by the retry tap at (240, 200) a frame
		// end to run at, after which score and finished flag are back to zero.
		Player.Frame();
		Assert.Equal("JellyGame", Application.loadedLevelName);
		Assert.False(Manager.IsGameFinished);
		Assert.Equal(0, Manager.Score);
	}

	[Fact]
	public void RoundEndSubmitsTheScoreAndUnlocksByTotal()
	{
		Round(3, false);
		PlayerPrefs.SetInt(Manager.TotalScore, 12);
		Drop("pink", -0.93f);
		Game.Wait(0.6f);
		Assert.Equal(15, PlayerPrefs.GetInt(Manager.TotalScore));
		Assert.Equal(new long[] { 3 }, PlayGameServices.submittedScores);
		Assert.Equal(new[] { GSConfig.ACH_1, GSConfig.ACH_2 }, PlayGameServices.unlockedAchievements);
	}

	[Fact]
	public void EffectsLoopSpinScrollAndExpire()
	{
		Menu();
		float spin = Obj("YellowWheel").transform.eulerAngles.z;
		// 60 frames at 1/60 s make one second. Over that second the MainJelly scale crosses 0.95
		// both ways and the wheel turns by -60 degrees.
		var scales = Enumerable.Range(0, 60).Select(i => { Player.Frame(); return Obj("MainJelly").transform.localScale.x; }).ToList();
		Assert.True(scales.Min() < 0.95f && scales.Max() > 0.95f);
		Assert.Equal(spin - 60, Obj("YellowWheel").transform.eulerAngles.z, 2);
		Obj("MainJelly").GetComponent<Tweens>().StopAnim();
		// 1.2 seconds after StopAnim the scale has come to rest, and the next 1.2 seconds leave it
		// unchanged.
		Game.Wait(1.2f);
		float rest = Obj("MainJelly").transform.localScale.x;
		Game.Wait(1.2f);
		Assert.Equal(rest, Obj("MainJelly").transform.localScale.x);
		Assert.True(Obj("Background").renderer.material.GetTextureOffset("_MainTex").y > 0);

		Round();
		Assert.Contains(Texture("BG1"), new[] { "Sky1", "Sky2" });
		float backdrop = Y("MoveBG");
		// Over 3.2 seconds the backdrop moves down. The fail effect's clone is there 0.6 s after
		// the losing catch and gone 1.5 s later.
		Game.Wait(3.2f);
		Assert.True(Y("MoveBG") < backdrop);
		Assert.Equal("pipe4", Obj("SpawnPipe").GetComponent<SpriteRenderer>().sprite.name);
		Drop("pink", -0.93f);
		Game.Wait(0.6f);
		Assert.NotNull(Obj("GameFailAnim(Clone)"));
		Game.Wait(1.5f);
		Assert.Null(Obj("GameFailAnim(Clone)"));
	}

	[Fact]
	public void CarGameSteersSpawnsAndLoopsTheRoad()
	{
		Game.Start("Cars");
		// A left-half tap tilts Car1 over 5 degrees within 0.1 s, and by 0.7 s it sits straight at
		// -2.47; a right-half tap moves Car2. The first two obstacles listed are at x -0.725 and
		// 1.6, and by 2.8 s Path1 is back at a local y of 20.
		Game.Tap(100, 400);
		Game.Wait(0.1f);
		Assert.True(Obj("Car1").transform.eulerAngles.z > 5);
		Game.Wait(0.6f);
		Assert.Equal(-2.47f, X("Car1"), 2);
		Assert.Equal(0, Obj("Car1").transform.eulerAngles.z, 2);
		Game.Tap(400, 400);
		Game.Wait(0.6f);
		Assert.Equal(2.26f, X("Car2"), 2);
		Assert.Equal(new[] { -0.725f, 1.6f }, Player.Objects.Where(g => g.name == "Rock(Clone)" || g.name == "Barrel(Clone)").Take(2).Select(g => g.transform.position.x));
		Game.Wait(1.5f);
		Assert.Equal(20, Obj("Path1").transform.localPosition.y);
	}
}
