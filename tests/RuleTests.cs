/*
 * Pins the game's rules by driving short rounds. Each test starts a scene, sets statics or drops
 * candies, waits game time, then asserts on Manager and spawner statics. Land and CatchTo are the
 * shared steps. Round must come first, because Drop takes its prefab from enemyBirth1.Instance and
 * its parent from "Main".
 */
using System.Collections.Generic;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

// The rules and branches the jobs rest on.
public class RuleTests : Play
{
	// A candy lands at x after the given power pickups there: "score", "fail" or "none".
	static string Land(float x, string tag, int powers = 0)
	{
		// Spawning is stopped so only the dropped candies land, and the score starts at 0.
		Round(0, false);
		for (int i = 0; i < powers; i++)
		{
			Drop("pwr", x);
			Game.Wait(0.6f);
		}
		Drop(tag, x);
		Game.Wait(2);
		// Game over is checked first. Any score other than exactly 1 counts as "none".
		return Manager.IsGameFinished ? "fail" : Manager.Score == 1 ? "score" : "none";
	}

	[Fact]
	public void EachJellyAndBarTakesItsOwnColourOnly()
	{
		// Each power pickup flips the colour a jelly takes. The left jelly at -0.93 fails on pink
		// with none, takes pink after one and blue after two. The right jelly at 0.68 takes pink,
		// fails on blue, and swaps after one.
		Assert.Equal("fail", Land(-0.93f, "pink"));
		Assert.Equal("score", Land(-0.93f, "pink", 1));
		Assert.Equal("score", Land(-0.93f, "blue", 2));
		Assert.Equal("score", Land(0.68f, "pink"));
		Assert.Equal("fail", Land(0.68f, "blue"));
		Assert.Equal("score", Land(0.68f, "blue", 1));
		Assert.Equal("fail", Land(0.68f, "pink", 1));

		// With PlayerType 2, a blue candy at the left bar keeps the round going and a pink one
		// ends it.
		Round(0, false);
		Manager.PlayerType = 2;
		Drop("blue", -2.47f, -4.5f);
		Game.Wait(1);
		Assert.False(Manager.IsGameFinished);
		Drop("pink", -2.47f, -4.5f);
		Game.Wait(1);
		Assert.True(Manager.IsGameFinished);
	}

	[Fact]
	public void RightBarActsOnlyInTwoJellyPlay()
	{
		Round(0, false);
		// Before two-jelly play, a candy at the right bar is left in place and nothing ends.
		var early = Drop("pink", 2.26f, -4.5f);
		Game.Wait(1);
		Assert.True(early);
		Assert.False(Manager.IsGameFinished);

		foreach (var colour in new[] { "blue", "pwr", "pink" })
		{
			Round(0, false);
			// Round does not rerun the base constructor, so the counter is cleared for each
			// colour.
			CarResponse.NoTakePower = 0;
			Manager.IsTwoJelliesPlayStarted = true;
			var candy = Drop(colour, 2.26f, -4.5f);
			Game.Wait(1.5f);
			Assert.False(candy);
			Assert.Equal(colour == "pink", Manager.IsGameFinished);
			// Only the power candy raises the counter.
			Assert.Equal(colour == "pwr" ? 1 : 0, CarResponse.NoTakePower);
		}
	}

	// The catch that brings the score from one below to the given one, with that jelly's colour.
	static void CatchTo(int score, float x = -0.93f)
	{
		// Example: CatchTo(8) sets 7, drops the side's colour and expects 8. The left side uses
		// PlayerType and the right uses PlayerRJType.
		Manager.Score = score - 1;
		bool left = x < 0;
		Drop((left ? Manager.PlayerType == 1 : Manager.PlayerRJType == 2) ? "blue" : "pink", x);
		Game.Wait(0.6f);
		Assert.Equal(score, Manager.Score);
	}

	[Fact]
	public void PowerCandiesComeAtTheirScores()
	{
		// Spawning stays on so the flagged power candy actually appears.
		Round(0);
		CatchTo(8);
		Assert.Equal(1, enemyBirth1.PowerTypeGen);
		Game.Wait(2.6f);
		Assert.Single(Candies("pwr"));
		Assert.Equal(0, enemyBirth1.PowerTypeGen);

		// 18 raises no flag. 28 does once NoTakePower is 1.
		Round(0, false);
		CatchTo(18);
		Assert.Equal(0, enemyBirth1.PowerTypeGen);
		CarResponse.NoTakePower = 1;
		CatchTo(28);
		Assert.Equal(1, enemyBirth1.PowerTypeGen);

		// With PlayerType 2, the flag comes at 12 and not at 8.
		Round(0, false);
		enemyBirth1.PowerTypeGen = 0;
		Manager.PlayerType = 2;
		CatchTo(8);
		Assert.Equal(0, enemyBirth1.PowerTypeGen);
		CatchTo(12);
		Assert.Equal(1, enemyBirth1.PowerTypeGen);

		// On the right, 14 flags. 18 flags only once NoTakePowerRJ is 1.
		Round(0, false);
		CatchTo(14, 0.68f);
		Assert.Equal(1, enemyBirth2.PowerTypeRJ);
		enemyBirth2.PowerTypeRJ = 0;
		CatchTo(18, 0.68f);
		Assert.Equal(0, enemyBirth2.PowerTypeRJ);
		CarResponse1.NoTakePowerRJ = 1;
		CatchTo(18, 0.68f);
		Assert.Equal(1, enemyBirth2.PowerTypeRJ);
	}

	[Fact]
	public void SecondJellyComesAtFiveAndTwentyAndLeavesAtFifteenAndThirty()
	{
		Round(0, false);
		var seen = new List<bool>();
		foreach (var score in new[] { 4, 5, 15, 20, 30 })
		{
			// The spawner is stopped again after each catch so that no spawned candy lands between
			// steps.
			CatchTo(score);
			seen.Add(Manager.IsTwoJelliesPlayStarted);
			enemyBirth1.Instance.stopSpawn();
		}
		Assert.Equal(new[] { false, true, false, true, false }, seen);
		// These thresholds are left pointing at the next cycle.
		Assert.Equal(35, CarResponse.GenerateSecondJelly);
		Assert.Equal(45, CarResponse.GoBackToFirst);
	}

	[Fact]
	public void LastCandyBeforeTheSecondJellyIsTheJellysColourAndStopsTheSpawner()
	{
		foreach (var type in new[] { 1, 2 })
		{
			// Starting at 4, the next candy must be the left jelly's colour and the last one
			// before the second jelly.
			Round(4);
			Manager.PlayerType = type;
			Game.Wait(3.1f);
			var last = Candies().Single();
			Assert.Equal(type == 1 ? "blue" : "pink", last.tag);
			Object.Destroy(last);
			Game.Wait(6);
			Assert.Empty(Candies());
		}
	}

	[Fact]
	public void RightSpawnerKeepsTwoRealSecondsBetweenCandies()
	{
		// The first call does nothing outside two-jelly play. Later calls spawn again only once 2
		// seconds have passed: 1.5 is too soon, 2.1 is enough.
		Round(0, false);
		var spawner = enemyBirth2.Instance;
		spawner.SpawnItms();
		Assert.Empty(Candies());
		Manager.IsTwoJelliesPlayStarted = true;
		spawner.SpawnItms();
		Game.Wait(1.5f);
		spawner.SpawnItms();
		Assert.Single(Candies());
		Game.Wait(0.6f);
		spawner.SpawnItms();
		Assert.Equal(2, Candies().Count());
		Assert.All(Candies(), c => Assert.Contains(c.transform.position.x, new[] { 0.68f, 2.26f }));
	}

	[Fact]
	public void AchievementsUnlockAtTheirTotals()
	{
		var unlocked = new List<int>();
		// The count rises at 5, 15, 30, 50 and 80.
		foreach (var total in new[] { 4, 5, 14, 15, 30, 49, 50, 80 })
		{
			PlayGameServices.unlockedAchievements.Clear();
			PlayerPrefs.SetInt(Manager.TotalScore, total);
			GSConfig.checkAchievments();
			unlocked.Add(PlayGameServices.unlockedAchievements.Count);
		}
		Assert.Equal(new[] { 0, 1, 1, 2, 3, 3, 4, 5 }, unlocked);
	}

	[Fact]
	public void ComplimentFollowsTheScoreBand()
	{
		var shown = new List<string>();
		// Scores 9, 10, 29 and 30 sit either side of the 10 and 30 band edges.
		foreach (var score in new[] { 9, 10, 29, 30 })
		{
			Round(score, false);
			GameObject.Find("GameManager").SendMessage("Result");
			Game.Wait(1.5f);
			shown.Add(Texture("Awesome"));
		}
		Assert.Equal(new[] { "Good", "Great", "Great", "Awesome" }, shown);
	}

	[Fact]
	public void LoadingTextGrowsToThreeDotsThenStartsOver()
	{
		Game.Start("Pregame");
		// The first read comes at 1.05 s, then one every 0.5 s. The dots run 2, 3, 1, 2.
		var seen = Enumerable.Range(0, 4).Select(i => { Game.Wait(i == 0 ? 1.05f : 0.5f); return Text("loadingTxt"); }).ToList();
		Assert.Equal(new[] { "Loading..", "Loading...", "Loading.", "Loading.." }, seen);
	}

	[Fact]
	public void ObstaclesSpeedUpAndSpawnFurtherApart()
	{
		Game.Start("Cars");
		var spawns = new List<int>();
		var speeds = new List<float>();
		int count = 0;
		// A spawn is a frame where the number of clones above y 6.4 changes to a non-zero count. A
		// speed is the first clone's per-frame drop once none are above.
		for (int frame = 1; frame <= 1200; frame++)
		{
			var first = Player.Objects.FirstOrDefault(g => g.name.EndsWith("(Clone)"));
			float y = first ? first.transform.position.y : 0;
			Player.Frame();
			int now = Player.Objects.Count(g => g.name.EndsWith("(Clone)") && g.transform.position.y > 6.4f);
			if (now > 0 && now != count)
				spawns.Add(frame);
			count = now;
			if (first && now == 0)
				speeds.Add((float)System.Math.Round(y - first.transform.position.y, 4));
		}
		var gaps = spawns.Zip(spawns.Skip(1), (a, b) => b - a).ToList();
		Assert.Equal(50, gaps[0]);
		Assert.Equal(60, gaps.Last());
		// The step grows by 0.005 each time, from 0.012 up to 0.057.
		Assert.Equal(new[] { 0.012f, 0.017f, 0.022f, 0.027f, 0.032f, 0.037f }, speeds.Distinct().Take(6));
		Assert.Contains(0.057f, speeds);
	}

	[Fact]
	public void InputIsTurnedAwayWhenItMayNotAct()
	{
		// Without Round's help flags, a tap leaves the left jelly in its lane.
		Game.Start("JellyGame");
		Game.Wait(1);
		Game.Tap(100, 400);
		Game.Wait(0.6f);
		Assert.Equal(-0.93f, X("Jelly"), 2);

		Round(0, false);
		GameObject.Find("GameManager").SendMessage("Result");
		Game.Tap(100, 400);
		Game.Wait(0.6f);
		Assert.Equal(-0.93f, X("Jelly"), 2);

		Menu();
		// An upward swipe from y 320 to 600 on the menu must not load another level.
		Input.touches = new[] { new Touch { position = new Vector2(240, 320), phase = TouchPhase.Began } };
		Player.Frame();
		Input.touches = new[] { new Touch { position = new Vector2(240, 600), phase = TouchPhase.Ended } };
		Player.Frame();
		Input.touches = new Touch[0];
		Player.Frame();
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
