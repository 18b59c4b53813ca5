/*
 * Builds each scene in code: Register maps scene names to builder methods in Player.Scenes, and a
 * builder creates the camera, the objects and the script components, then fills the scripts'
 * public fields with the objects they use. The helpers stack: Obj places a named object, Shown
 * gives it a renderer whose texture carries its name, Button adds a tag and a box collider, and
 * Anim sets up a tween. Candies, fail effects, splashes and obstacles are passed to Player.Prefab.
 * A smaller z lies nearer the camera at z -10.
 */
using UnityEngine;

// The game's scenes, built in code as Unity's player would load them. Art is blank: named
// textures, sprites and clips with no content. Positions are world units; the camera shows
// 80 pixels a unit on the 480 x 800 screen.
public static class Scenes
{
	public static void Register()
	{
		Player.Scenes["Pregame"] = Pregame;
		Player.Scenes["gameConfigsDllJar1"] = GameConfigsDllJar1;
		Player.Scenes["Loading"] = Loading;
		Player.Scenes["Menu"] = Menu;
		Player.Scenes["JellyGame"] = JellyGame;
		Player.Scenes["Cars"] = Cars;
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to it: RetryTitle at (0,
	/// 3.2, 5.5) under the camera at (-1.7, 0, -10) ends at (-1.7, 3.2, -4.5).
	/// </summary>
	static GameObject Obj(string name, float x, float y, float z = 0, GameObject parent = null)
	{
		var g = new GameObject(name);
		if (parent)
			g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static GameObject Shown(string name, float x, float y, float z = 0, GameObject parent = null, bool active = true)
	{
		var g = Obj(name, x, y, z, parent);
		g.AddComponent<Renderer>().material.mainTexture = Tex(name);
		g.SetActive(active);
		return g;
	}

	// A button: seen, and a box for taps and the mouse.
	static GameObject Button(string name, string tag, float x, float y, float w, float h, float z = 0, GameObject parent = null, bool active = true)
	{
		var g = Shown(name, x, y, z, parent, active);
		g.tag = tag;
		g.AddComponent<BoxCollider>().size = new Vector3(w, h, 1);
		return g;
	}

	static Texture Tex(string name) { return new Texture { name = name }; }

	/// <summary>
	/// The MainCamera tag is what Camera.main searches for, and z -10 puts the camera in front of
	/// every object placed here.
	/// </summary>
	static Camera MainCamera(float x)
	{
		var g = Obj("Main Camera", x, 0, -10);
		g.tag = "MainCamera";
		return g.AddComponent<Camera>();
	}

	/// <summary>
	/// T is ButtonAnims or a subclass such as Tweens. The component is returned so that Response
	/// can keep the mouth's tween.
	/// </summary>
	static T Anim<T>(GameObject g, AnimType type, float amount, float time, float wait, bool singleShot = false) where T : ButtonAnims, new()
	{
		var a = g.AddComponent<T>();
		a.TargetAnim = type;
		a.Amount = amount;
		a.TargetTime = time;
		a.WaitTimeToLoop = wait;
		a.SingleShot = singleShot;
		return a;
	}

	static void LoadingRotater()
	{
		var rotater = Obj("loadRotater", 0, -2).AddComponent<loadRotater>();
		rotater.bg = Shown("bg", 0, 0, 1);
		rotater.loadingTxt = Obj("loadingTxt", 0, -3).AddComponent<TextMesh>();
	}

	static void Pregame()
	{
		MainCamera(0);
		Obj("Pregamepage", 0, 0).AddComponent<Pregamepage>();
		LoadingRotater();
	}

	static void GameConfigsDllJar1()
	{
		MainCamera(0);
		Obj("FirstLoad", 0, 0).AddComponent<FirstLoad>().menuName = "Loading";
	}

	static void Loading()
	{
		MainCamera(0);
		Obj("LoadingScene", 0, 0).AddComponent<LoadingScene>();
		LoadingRotater();
	}

	/// <summary>
	/// The clip order fixes each sound's index in SoundManager.Clips, so Menu and JellyGame pass
	/// the same four names in the same order; both also get a GSConfig here.
	/// </summary>
	static void Sounds(params string[] clips)
	{
		var sound = Obj("SoundManager", 0, 0);
		sound.AddComponent<AudioSource>();
		sound.AddComponent<SoundManager>().Clips = System.Array.ConvertAll(clips, c => new AudioClip { name = c });
		Obj("GSConfig", 0, 0).AddComponent<GSConfig>();
	}

	static void Menu()
	{
		MainCamera(0);
		Sounds("button", "spawn", "tap", "power");
		var music = Obj("BGSoundManager", 0, 0);
		music.AddComponent<AudioSource>();
		music.AddComponent<BGSoundManager>().Clips = new[] { new AudioClip { name = "menuMusic" } };
		Shown("Background", 0, 0, 5).AddComponent<MaterialMover>();

		var jelly = Shown("MainJelly", 0, 1.5f);
		Anim<Tweens>(jelly, AnimType.ZOOMINOUT, 0.1f, 1, 0.2f);
		var wheel = Shown("YellowWheel", 0, 1.5f, 1);
		Anim<ButtonAnims>(wheel, AnimType.ZOOMINOUT, 0.05f, 1, 0.2f);
		wheel.AddComponent<RotateTween>().Speed = 1;
		var titles = new GameObject[3];
		for (int i = 0; i < titles.Length; i++)
		{
			// The three titles sit at x -1.5, 0 and 1.5, 3.5 units up, and start hidden, as do the
			// four buttons in effects.Buttons.
			titles[i] = Shown("Title" + i, -1.5f + 1.5f * i, 3.5f, 0, null, false);
			Anim<Tweens>(titles[i], AnimType.UPDOWN, 0.1f, 1, 0.2f);
		}
		var play = Button("Play", "Play", 0, -1, 2, 1, 0, null, false);
		var effects = Obj("MenuEffects", 0, 0).AddComponent<MenuEffects>();
		effects.MainJelly = jelly;
		effects.Title = titles;
		effects.YellowWheel = wheel;
		effects.Buttons = new[] {
			play,
			Button("Settings", "Settings", -2, -3.5f, 1, 1, 0, null, false),
			Button("LeaderBoard", "LeaderBoard", 0, -3.5f, 1, 1, 0, null, false),
			Button("MoreGames", "MoreGames", 2, -3.5f, 1, 1, 0, null, false)
		};
		foreach (var button in effects.Buttons)
		{
			// Each hover pair is the button's own texture plus one named after the button with
			// Hover added, such as PlayHover.
			var hover = button.AddComponent<HoverEffect>();
			hover.NormalTexxture = button.renderer.material.mainTexture;
			hover.HoverTexture = Tex(button.name + "Hover");
		}
		Button("NoAds", "NoAds", -2, -2.25f, 1, 1);
		Button("Help", "Help", 2, -2.25f, 1, 1);

		var settings = Obj("SettingsEffects", 0, 0).AddComponent<SettingsEffects>();
		// The settings panel sits at z -0.5 and -1, nearer the camera than the menu at 0 and the
		// background at 5, and unlike the menu buttons it is built active.
		settings.Tint = Shown("SettingsTint", 0, 0, -0.5f);
		settings.SettingsBG = Shown("SettingsBG", 0, 0.5f, -0.5f);
		settings.SettingsTitle = Shown("SettingsTitle", 0, 2.5f, -1);
		settings.Buttons = new[] {
			Button("Music", "Music", -1, 1, 1, 1, -1),
			Button("Sound", "Sound", 1, 1, 1, 1, -1),
			Button("Restore", "Restore", 0, -0.2f, 2, 0.6f, -1),
			Button("SettingsClose", "SettingsClose", 2.2f, 2.5f, 1, 1, -1)
		};

		var handler = Obj("ButtonsHandler", 0, 0).AddComponent<ButtonsHandler>();
		handler.HowToPlay = Shown("HowToPlay", 0, 0, -2, null, false);
		// HelpClose is a child of HowToPlay at world (2.2, 3.5, -2). Its own flag is on, but it
		// stays inactive in the hierarchy while HowToPlay is hidden.
		Button("HelpClose", "HelpClose", 2.2f, 3.5f, 1, 1, 0, handler.HowToPlay);
		handler.HelpTint = Shown("HelpTint", 0, 0, -1.5f, null, false);

		// A GUITexture's position is in viewport coordinates: this icon sits at pixels 408-456, 736-784.
		var icon = Obj("SoundOnOff", 0.9f, 0.95f);
		icon.AddComponent<GUITexture>().pixelInset = new Rect(-24, -24, 48, 48);
		var onOff = icon.AddComponent<SoundOnOff>();
		onOff.onTexture = Tex("SoundOn");
		onOff.OffTexture = Tex("SoundOff");
	}

	static GameObject Candy(string tag)
	{
		var g = Shown(tag, 0, 0);
		g.tag = tag;
		g.AddComponent<BoxCollider>().size = new Vector3(0.6f, 0.6f, 1);
		// Drag holds the fall to about 2.5 units a second.
		g.AddComponent<Rigidbody>().drag = 4;
		g.AddComponent<Animator>();
		return Player.Prefab(g);
	}

	// Scaled up, so that its catch punch (5 on x and y) squashes it by about half.
	static GameObject Jelly(string name, float x, Texture look)
	{
		// The box is 0.24 by 0.12 in local units, which the scale of 5 set next turns into 1.2 by
		// 0.6 world units.
		var g = Button(name, "Untagged", x, -3.5f, 0.24f, 0.12f);
		g.transform.localScale = new Vector3(5, 5, 5);
		// look replaces the texture named after the object. Jelly gets the BlueJelly and JellyRJ
		// the PinkJelly texture that Manager swaps between, matching PlayerType and PlayerRJType
		// of 1 at the start.
		g.renderer.material.mainTexture = look;
		Anim<ButtonAnims>(g, AnimType.BOUNCE, 0.2f, 0.3f, 0, true);
		return g;
	}

	static void Response(GameObject jelly, out Tweens mouth, out GameObject fail, out Texture failMouth)
	{
		// The mouth hangs off the jelly, and its scale of 0.06 by 0.03 times the jelly's 5 gives
		// 0.3 by 0.15.
		var face = Shown(jelly.name + "Mouth", 0, 0.1f, -0.1f, jelly);
		face.transform.localScale = new Vector3(0.06f, 0.03f, 0.06f);
		mouth = Anim<Tweens>(face, AnimType.ZOOMINOUT, 0.2f, 0.4f, 0, true);
		// Each jelly builds its own GameFailAnim, so two objects share that name and Game.Find
		// returns the first.
		fail = Obj("GameFailAnim", 0, 0);
		fail.AddComponent<ParticleSystem>().duration = 1;
		fail.AddComponent<CFX_AutoDestructShuriken>();
		Player.Prefab(fail);
		failMouth = Tex("FailMouth");
	}

	static Transform[] Lanes(params float[] xs)
	{
		// Each lane is an empty marker at y 4.2, just under the top edge at 5, named Lane followed
		// by its x.
		return System.Array.ConvertAll(xs, x => Obj("Lane" + x, x, 4.2f).transform);
	}

	static void JellyGame()
	{
		// x -1.7 is midway between the left lanes at -2.47 and -0.93. The 6-unit-wide view spans
		// -4.7 to 1.3 here, and -3 to 3 once Manager moves the camera to 0.
		var cam = MainCamera(-1.7f);
		Sounds("button", "spawn", "tap", "power");
		Obj("Main", 0, 0);
		Texture blue = Tex("BlueJelly"), pink = Tex("PinkJelly");

		var manager = Obj("GameManager", 0, 0).AddComponent<Manager>();
		manager.Cam = cam;
		manager.BlueJelly = blue;
		manager.PinkJelly = pink;
		manager.ScoreText = Obj("ScoreText", 0, 4.3f, 5, cam.gameObject).AddComponent<TextMesh>();
		// Each jelly stands under the inner lane of its pair: -0.93 on the left and 0.68 on the
		// right.
		manager.Jelly = Jelly("Jelly", -0.93f, blue);
		var left = manager.Jelly.AddComponent<CarResponse>();
		Response(manager.Jelly, out left.MouthAnim, out left.GameFailAnim, out left.FailMouth);
		manager.JellyRJ = Jelly("JellyRJ", 0.68f, pink);
		var right = manager.JellyRJ.AddComponent<CarResponse1>();
		Response(manager.JellyRJ, out right.MouthAnim, out right.GameFailAnim, out right.FailMouth);

		var touch = Obj("RayTouch", 0, 0).AddComponent<RayTouch>();
		touch.Obj1 = manager.Jelly;
		touch.Obj2 = manager.JellyRJ;

		var candies = new[] { Candy("blue"), Candy("pink"), Candy("pwr") };
		var spawner = Obj("Spawner", 0, 0).AddComponent<enemyBirth1>();
		spawner.enemy = candies;
		spawner.spawnPoints = Lanes(-2.47f, -0.93f);
		spawner.SpawnPipe = Obj("SpawnPipe", -0.93f, 4.8f);
		spawner.SpawnPipe.AddComponent<SpriteRenderer>();
		var frames = new Sprite[9];
		for (int i = 0; i < frames.Length; i++)
			frames[i] = new Sprite { name = "pipe" + i };
		// SpawnPipe gets a SpriteRenderer with nine frames, pipe0 to pipe8, for SpawnerAction,
		// while SpawnPipeRJ below is a plain Shown object.
		spawner.SpawnPipe.AddComponent<SpawnerAction>().sprite = frames;
		spawner.HelpParent = Shown("FirstHelp", -1.7f, 0, -3, null, false);
		spawner.SpecialHelpObj = Shown("SpecialHelp", -1.7f, 0, -3, null, false);
		var spawnerRJ = Obj("SpawnerRJ", 0, 0).AddComponent<enemyBirth2>();
		spawnerRJ.enemy = candies;
		spawnerRJ.spawnPoints = Lanes(0.68f, 2.26f);
		spawnerRJ.SpawnPipeRJ = Shown("SpawnPipeRJ", 0.68f, 4.8f);

		GameObject violet = Player.Prefab(Shown("VioletSplash", 0, 0)), yellow = Player.Prefab(Shown("YellowSplash", 0, 0));
		// Both bars share the two splash prefabs and lie at y -5.2, just below the bottom edge at
		// -5. The left bar spans x -3.4 to 0 and the right one -0.13 to 3.07.
		var bar = Button("EndDanger", "Untagged", -1.7f, -5.2f, 3.4f, 0.4f).AddComponent<EndDanger>();
		bar.VioletAnim = violet;
		bar.YellowAnim = yellow;
		var barRJ = Button("EndDangerRj", "Untagged", 1.47f, -5.2f, 3.2f, 0.4f).AddComponent<EndDangerRj>();
		barRJ.VioletAnim = violet;
		barRJ.YellowAnim = yellow;

		// The game-over panel rides on the camera: its buttons stay at the same pixels.
		var panel = cam.gameObject;
		// The local z on the camera layers the panel: BGMain at 6 is farthest back, and the title,
		// texts and Awesome at 5.5 are nearest.
		var retry = Obj("RetryEffects", 0, 0).AddComponent<RetryEffects>();
		retry.BGMain = Shown("RetryBGMain", 0, 0, 6, panel);
		retry.Tint = Shown("RetryTint", 0, 0, 5.9f, panel);
		retry.BG = Shown("RetryBG", 0, 0.5f, 5.8f, panel);
		retry.Title = Shown("RetryTitle", 0, 3.2f, 5.5f, panel);
		Anim<Tweens>(retry.Title, AnimType.BOUNCE, 0.1f, 0.5f, 0.5f);
		retry.Awesome = Shown("Awesome", 0, 1.8f, 5.5f, panel, false);
		Anim<Tweens>(retry.Awesome, AnimType.ZOOMINOUT, 0.1f, 0.6f, 0.2f);
		retry.ScoreBG = Shown("ScoreBG", 0, -0.1f, 5.6f, panel);
		Anim<Tweens>(retry.ScoreBG, AnimType.BOUNCE, 0.05f, 0.5f, 0.5f);
		retry.Score = Obj("Score", 0.8f, 0.3f, 5.5f, panel);
		retry.Score.AddComponent<TextMesh>();
		retry.BestScore = Obj("BestScore", 0.8f, -0.5f, 5.5f, panel);
		retry.BestScore.AddComponent<TextMesh>();
		// Retry carries the Play tag and the other two carry LeaderBoard and MoreGames, the same
		// tags as the menu's buttons.
		retry.Buttons = new[] {
			Button("Retry", "Play", 0, -2.5f, 2, 1, 5, panel),
			Button("RetryLeaderBoard", "LeaderBoard", -1.8f, -2.5f, 1, 1, 5, panel),
			Button("RetryMoreGames", "MoreGames", 1.8f, -2.5f, 1, 1, 5, panel)
		};
		foreach (var b in retry.Buttons)
			Anim<ButtonAnims>(b, AnimType.ZOOMINOUT, 0.1f, 0.6f, 0.2f);
		retry.Compliments = new[] { Tex("Good"), Tex("Great"), Tex("Awesome") };
		Obj("ButtonsHandler", 0, 0).AddComponent<ButtonsHandler>();

		var backdrop = Obj("MoveBG", 0, 0, 10).AddComponent<MoveBG>();
		backdrop.Speed = 0.001f;
		backdrop.RandomBGs = new[] { Tex("Sky1"), Tex("Sky2") };
		backdrop.RandomFans = new[] { Tex("Fan1"), Tex("Fan2") };
		// The two background pieces sit a screen height (10 units) apart vertically, and the fans
		// repeat that layout 0.1 nearer the camera.
		backdrop.BGs = new[] { Shown("BG1", 0, 0, 0, backdrop.gameObject), Shown("BG2", 0, 10, 0, backdrop.gameObject) };
		backdrop.Fan = new[] { Shown("FanA", 0, 0, -0.1f, backdrop.gameObject), Shown("FanB", 0, 10, -0.1f, backdrop.gameObject) };
	}

	static void Cars()
	{
		MainCamera(0);
		var steer = Obj("MobileTouch", 0, 0).AddComponent<MobileTouch>();
		steer.Car1 = Shown("Car1", -0.93f, -3.5f);
		steer.Car2 = Shown("Car2", 0.68f, -3.5f);
		// The two Touch boxes, each 3 by 10, cover the left and right halves of the 6 by 10 view.
		Button("RayTouch1", "Touch", -1.5f, 0, 3, 10);
		Button("RayTouch2", "Touch", 1.5f, 0, 3, 10);
		Obj("ObsticlesController", 0, 0).AddComponent<ObsticlesController>().obsticles.AddRange(new[] {
			Player.Prefab(Shown("Rock", 0, 0)), Player.Prefab(Shown("Barrel", 0, 0)) });

		var road = Obj("Road", 0, 0, 5);
		road.AddComponent<DriveCars>().speed = 0.05f;
		// The path pieces are children of the road, at world y 0 and 10 and z 5, and each box is
		// the size of the screen.
		Button("Path1", "Path", 0, 0, 6, 10, 0, road);
		Button("Path2", "Path", 0, 10, 6, 10, 0, road);
		// The replacer lies at y -11, 6 units below the bottom of the screen, with gravity turned
		// off on its rigidbody.
		var replacer = Button("PathReplacer", "Untagged", 0, -11, 6, 0.2f, 5);
		replacer.AddComponent<Rigidbody>().useGravity = false;
		var paths = replacer.AddComponent<PathReplacer>();
		paths.ImageLenth = 10;
		// Path2 already stands at one length, so the first piece moved goes to the second.
		paths.AlreadyAt = 1;
	}
}
