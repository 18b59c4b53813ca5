// Stand-in for Unity's player loop (UnityEngine, 4.x API): scenes, frames, time, input, saved
// preferences and the log. The host registers the scenes and calls Frame with the user's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Player
	{
		public const float FrameTime = 1f / 60;
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static Action<string> OnLog = Console.WriteLine;
		internal static bool building;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		internal static double now, real;
		internal static int frame;
		static string nextLevel;
		static Collider hovered;

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double at;
			public float rate;
			public bool cancelled;
		}

		public static IEnumerable<GameObject> Objects { get { return objects; } }

		// A fresh run: no scene, time at zero, preferences and input cleared.
		public static void Reset(int seed = 0)
		{
			foreach (var g in objects.ToArray())
				Kill(g);
			coroutines.Clear();
			invokes.Clear();
			destroys.Clear();
			Physics.contacts.Clear();
			now = real = 0;
			frame = 0;
			nextLevel = null;
			hovered = null;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Random.seed = seed;
			PlayerPrefs.DeleteAll();
			Input.touches = new Touch[0];
			Input.mousePosition = new Vector3(-1, -1, 0);
			Input.mouseDown = false;
			AudioListener.volume = 1;
			Application.loadedLevelName = null;
			Application.openedURL = null;
		}

		public static void Frame()
		{
			frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			now += Time.deltaTime;
			real += FrameTime;
			foreach (var b in Behaviours(false))
			{
				b.started = true;
				var routine = b.Call("Start") as IEnumerator;
				if (routine != null)
					b.StartCoroutine(routine);
			}
			if (Time.deltaTime > 0)
				Physics.Step(Time.deltaTime);
			Hover();
			foreach (var b in Behaviours(true))
				b.Call("Update");
			foreach (var i in invokes.ToArray())
				while (!i.cancelled && i.owner && now + 1e-9 >= i.at)
				{
					if (i.rate <= 0)
						i.cancelled = true;
					i.at += i.rate;
					i.owner.Call(i.method);
				}
			invokes.RemoveAll(i => i.cancelled || !i.owner);
			foreach (var co in coroutines.ToArray())
				if (!co.done && co.frame < frame && now + 1e-9 >= co.at)
					Step(co);
			coroutines.RemoveAll(co => co.done);
			foreach (var b in Behaviours(true))
				b.Call("LateUpdate");
			foreach (var d in destroys.ToArray())
				if (now + 1e-9 >= d.Value)
				{
					destroys.Remove(d);
					Remove(d.Key);
				}
			if (nextLevel != null)
				Load();
		}

		static List<MonoBehaviour> Behaviours(bool started)
		{
			var list = new List<MonoBehaviour>();
			foreach (var g in objects.ToArray())
				if (g.activeInHierarchy)
					foreach (var c in g.components.ToArray())
					{
						var b = c as MonoBehaviour;
						if (b != null && b.woke && b.enabled && !b.destroyed && b.started == started)
							list.Add(b);
					}
			return list;
		}

		internal static void Step(Coroutine co)
		{
			if (!co.owner || !co.owner.gameObject.activeInHierarchy)
			{
				co.done = true;
				return;
			}
			try
			{
				co.done = !co.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.Log("Exception in coroutine of " + co.owner.GetType().Name + ": " + e);
				co.done = true;
			}
			// Only WaitForSeconds delays; any other yield, a nested IEnumerator included, resumes
			// next frame, whereas Unity waits for a nested routine to finish.
			var wait = co.done ? null : co.routine.Current as WaitForSeconds;
			co.at = now + (wait == null ? 0 : wait.seconds);
			co.frame = frame;
		}

		static void Hover()
		{
			var cam = Camera.main;
			RaycastHit hit;
			var over = cam && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit) ? hit.collider : null;
			if (hovered && hovered != over)
				hovered.gameObject.SendMessage("OnMouseExit");
			hovered = over;
			// Only OnMouseOver and OnMouseExit are sent; Unity also sends OnMouseEnter and, on
			// clicks, OnMouseDown and OnMouseUp.
			if (over)
				over.gameObject.SendMessage("OnMouseOver");
		}

		internal static void Wake(GameObject g)
		{
			if (!g.activeInHierarchy)
				return;
			foreach (var c in g.components.ToArray())
				if (!c.woke)
					c.Wake();
				else if (c is MonoBehaviour && ((MonoBehaviour)c).enabled)
					((MonoBehaviour)c).Call("OnEnable");
			foreach (var child in g.transform.children.ToArray())
				Wake(child.gameObject);
		}

		// Deactivation: OnDisable, and the object's coroutines stop, as in Unity.
		internal static void Disable(GameObject g)
		{
			if (!g.activeInHierarchy)
				return;
			foreach (var c in g.components)
				if (c.woke && c is MonoBehaviour && ((MonoBehaviour)c).enabled)
					((MonoBehaviour)c).Call("OnDisable");
			foreach (var co in coroutines)
				if (co.owner && co.owner.gameObject == g)
					co.done = true;
			foreach (var child in g.transform.children)
				Disable(child.gameObject);
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj)
				destroys.Add(new KeyValuePair<Object, double>(obj, now + t));
		}

		static void Remove(Object obj)
		{
			if (!obj)
				return;
			var c = obj as Component;
			if (c != null)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			var g = (GameObject)obj;
			Disable(g);
			if (g.transform.parent)
				g.transform.parent.children.Remove(g.transform);
			Kill(g);
		}

		static void Kill(GameObject g)
		{
			foreach (var child in g.transform.children)
				Kill(child.gameObject);
			g.destroyed = true;
			g.components.ForEach(c => c.destroyed = true);
			objects.Remove(g);
		}

		internal static void LoadLevel(string name)
		{
			// An unknown scene throws here; Unity logs an error and loads nothing.
			if (!Scenes.ContainsKey(name))
				throw new ArgumentException("Scene '" + name + "' is not in the build settings");
			nextLevel = name;
		}

		static void Load()
		{
			string name = nextLevel;
			nextLevel = null;
			foreach (var g in objects.ToArray())
				if (g.transform.parent == null)
					Remove(g);
			coroutines.Clear();
			invokes.Clear();
			destroys.Clear();
			Physics.contacts.Clear();
			building = true;
			try
			{
				Scenes[name]();
			}
			finally
			{
				building = false;
			}
			Application.loadedLevelName = name;
			foreach (var g in objects.ToArray())
				if (g.transform.parent == null)
					Wake(g);
		}

		// A prefab: kept out of the scene, copied by Instantiate.
		public static GameObject Prefab(GameObject g)
		{
			objects.Remove(g);
			foreach (var child in g.transform.children)
				Prefab(child.gameObject);
			return g;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time { get { return (float)Player.now; } }
		public static float realtimeSinceStartup { get { return (float)Player.real; } }
	}

	public static class Random
	{
		static System.Random rng = new System.Random(0);
		public static int seed { set { rng = new System.Random(value); } }
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 480 by 800 screen; Unity reports the real display size.
		/// </summary>
		public static int width = 480;
		public static int height = 800;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
		public int tapCount;
	}

	// Set by the host from the user's taps and clicks.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static bool mouseDown;
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		/// <summary>
		/// Only button 0 can read true, from the host's flag; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
	}

	// Kept in memory for the run. As in Unity, a key holds one type: GetInt on a string reads the
	// default.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();
		public static IEnumerable<KeyValuePair<string, object>> All { get { return values.OrderBy(v => v.Key); } }
		public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Application
	{
		public static string loadedLevelName;
		// No device opens URLs here: the last one is kept and logged.
		public static string openedURL;
		public static void LoadLevel(string name) { Player.LoadLevel(name); }
		public static void OpenURL(string url) { openedURL = url; Debug.Log("OpenURL " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Player.OnLog(message == null ? "Null" : message.ToString()); }
	}
}
