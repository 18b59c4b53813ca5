/*
 * Drives the game from typed commands: Run splits each line into words and turns them into a wait,
 * a touch, a mouse move or click, a scene load or a printed report. Each input is set on Input and
 * then followed by Player.Frame calls, so an action lasts a known number of frames. Start must run
 * first, because it registers the scenes, resets Player and fixes the 480 x 800 screen that pixel
 * coordinates are measured on.
 */
using System;
using System.Globalization;
using System.Linq;
using Prime31;
using UnityEngine;

// The user's side of the player: taps, clicks and waits, and what the screen and saves show.
public static class Game
{
	public static void Start(string scene)
	{
		Scenes.Register();
		Player.Reset();
		// Camera.ScreenToWorldPoint divides 2 x orthographicSize by this height, so 10 / 800 gives
		// 0.0125 units a pixel, and a tap at (240, 400) lands on the camera's centre.
		Screen.width = 480;
		Screen.height = 800;
		Application.LoadLevel(scene);
		Player.Frame();
	}

	public static void Wait(float seconds)
	{
		// Math.Round rounds half to even: with a FrameTime of 0.02, a wait of 0.05 seconds runs 2
		// frames, not 3, and anything under half a frame runs none.
		for (int i = (int)Math.Round(seconds / Player.FrameTime); i > 0; i--)
			Player.Frame();
	}

	// One finger: it lands this frame and lifts the next.
	public static void Tap(float x, float y)
	{
		var touch = new Touch { position = new Vector2(x, y), phase = TouchPhase.Began, tapCount = 1 };
		Input.touches = new[] { touch };
		Player.Frame();
		touch.phase = TouchPhase.Ended;
		Input.touches = new[] { touch };
		Player.Frame();
		Input.touches = new Touch[0];
	}

	public static void Mouse(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Player.Frame();
	}

	public static void Click(float x, float y)
	{
		// mouseDown is true only for the single frame that Mouse runs, while the position stays
		// where it was put.
		Input.mouseDown = true;
		Mouse(x, y);
		Input.mouseDown = false;
	}

	public static GameObject Find(string name)
	{
		return Player.Objects.FirstOrDefault(g => g.name == name);
	}

	// Every object of that name, one line each.
	public static string Show(string name)
	{
		var lines = Player.Objects.Where(g => g.name == name).Select(g =>
		{
			var r = g.renderer;
			var gui = g.guiTexture;
			var text = g.GetComponent<TextMesh>();
			var sprite = r as SpriteRenderer;
			// The cast lets the conditional mix a Sprite with Textures. A SpriteRenderer's sprite
			// comes first, then a renderer's material texture, then a GUITexture's texture, and
			// otherwise null.
			return string.Format("{0}: active {1}, position {2}, rotation {3}, scale {4}, texture {5}, text {6}", name, g.activeInHierarchy, g.transform.position,
				g.transform.eulerAngles, g.transform.localScale, sprite ? (UnityEngine.Object)sprite.sprite : r ? r.material.mainTexture : gui ? gui.texture : null, text ? text.text : null);
		}).ToList();
		return lines.Count == 0 ? name + ": not in the scene" : string.Join(Environment.NewLine, lines);
	}

	public static string State()
	{
		// Instance is null when no active object carries the manager, as in scenes without sound,
		// and the report then says none.
		var music = BGSoundManager.Instance;
		var sound = SoundManager.Instance;
		return string.Join(Environment.NewLine, new[] {
			"level " + Application.loadedLevelName + ", time " + Time.time.ToString("F2", CultureInfo.InvariantCulture) + ", timeScale " + Time.timeScale,
			"Manager: Score " + Manager.Score + ", PlayerType " + Manager.PlayerType + ", PlayerRJType " + Manager.PlayerRJType
				+ ", IsTwoJelliesPlayStarted " + Manager.IsTwoJelliesPlayStarted + ", IsGameFinished " + Manager.IsGameFinished,
			"PlayerPrefs: " + string.Join(", ", PlayerPrefs.All.Select(p => p.Key + "=" + p.Value)),
			"music: " + (music ? music.audio.clip + (music.audio.isPlaying ? " playing" : " stopped") + (music.IsMute ? ", muted" : "") : "none")
				+ "; sound: " + (sound ? "last " + sound.audio.played + (sound.IsMute ? ", muted" : "") : "none")
				+ "; volume " + AudioListener.volume,
			"Play Games: signed in " + PlayGameServices.signedIn + ", scores [" + string.Join(", ", PlayGameServices.submittedScores)
				+ "], achievements [" + string.Join(", ", PlayGameServices.unlockedAchievements) + "]",
			"last URL " + Application.openedURL });
	}

	// Runs one typed command; false at quit.
	public static bool Run(string line)
	{
		// A null separator array splits on any whitespace and empty entries are dropped, so a
		// blank line does nothing and keeps the loop going.
		var words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		Func<int, float> number = i => float.Parse(words[i], CultureInfo.InvariantCulture);
		try
		{
			// Extra words are ignored. A missing word makes words[i] throw, so "tap 100" prints "?
			// " and the message instead of tapping.
			switch (words[0])
			{
				case "wait": Wait(number(1)); break;
				case "tap": Tap(number(1), number(2)); break;
				case "mouse": Mouse(number(1), number(2)); break;
				case "click": Click(number(1), number(2)); break;
				case "load": Application.LoadLevel(words[1]); Player.Frame(); break;
				case "seed": UnityEngine.Random.seed = (int)number(1); break;
				case "show": Console.WriteLine(Show(words[1])); break;
				case "state": Console.WriteLine(State()); break;
				case "quit": return false;
				default: Console.WriteLine("commands: wait S, tap X Y, mouse X Y, click X Y, load SCENE, seed N, show NAME, state, quit"); break;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			Console.WriteLine("? " + e.Message);
		}
		return true;
	}
}
