using System.Collections.Generic;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a new start of the program, driven as a user would: taps, clicks and waits.
public abstract class Play
{
	protected readonly List<string> Log = new List<string>();

	protected Play()
	{
		// The statics a new process starts with.
		enemyBirth1.PowerTypeGen = 0;
		enemyBirth2.PowerTypeRJ = 0;
		CarResponse.NoTakePower = 0;
		CarResponse1.NoTakePowerRJ = 0;
		RayTouch.CanTap = true;
		PlayGameServices.signedIn = false;
		PlayGameServices.submittedScores.Clear();
		PlayGameServices.unlockedAchievements.Clear();
		Player.OnLog = Log.Add;
	}

	protected static GameObject Obj(string name) { return Game.Find(name); }

	protected static void Load(string scene)
	{
		Game.Run("load " + scene);
		Player.Frame();
	}

	// The menu after its intro.
	protected static void Menu()
	{
		Game.Start("Menu");
		Game.Wait(5);
	}

	protected static void OpenSettings()
	{
		Game.Tap(80, 120);
		Game.Wait(1.7f);
	}

	// A round of the jelly game with both helps seen on an earlier run, from the given score.
	protected static void Round(int score = 0, bool spawning = true)
	{
		Game.Start("Pregame");
		PlayerPrefs.SetInt("FirstHelp", 1);
		PlayerPrefs.SetInt("SpecialHelp", 1);
		Load("JellyGame");
		Manager.Score = score;
		if (!spawning)
			enemyBirth1.Instance.stopSpawn();
	}

	protected static IEnumerable<GameObject> Candies(string tag = null)
	{
		var main = Obj("Main").transform;
		return Player.Objects.Where(g => g.transform.parent == main && (tag == null || g.tag == tag)).ToList();
	}

	// A candy of the spawners' own prefabs, let go just above the jellies' row.
	protected static GameObject Drop(string tag, float x, float y = -2.6f)
	{
		var candy = (GameObject)Object.Instantiate(enemyBirth1.Instance.enemy.First(e => e.tag == tag), new Vector3(x, y, 0), Quaternion.identity);
		candy.transform.parent = Obj("Main").transform;
		return candy;
	}

	// Taps until the left jelly stands in the lane at x.
	protected static void SteerTo(float x, float tapX = 100)
	{
		if (System.Math.Abs(Obj("Jelly").transform.position.x - x) > 0.1f)
			Game.Tap(tapX, 400);
		Game.Wait(0.6f);
	}

	protected static float X(string name) { return Obj(name).transform.position.x; }
	protected static float Y(string name) { return Obj(name).transform.position.y; }
	protected static string Texture(string name) { return Obj(name).renderer.material.mainTexture.name; }
	protected static string Text(string name) { return Obj(name).GetComponent<TextMesh>().text; }
	protected static bool Active(string name) { return Obj(name).activeInHierarchy; }
}
