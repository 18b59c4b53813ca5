// Stand-in for Unity's engine (UnityEngine, 4.x API): objects, components and behaviours.
// Unity itself is not here; Player.cs drives these the way Unity's player would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || Dead(a) && Dead(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void Destroy(Object obj, float t = 0) { Player.Destroy(obj, t); }

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be copied here: passing a component throws
			// InvalidCastException, whereas Unity copies the component's object and returns the
			// matching component.
			return ((GameObject)original).Clone(null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return ((GameObject)original).Clone(g => { g.transform.position = position; g.transform.rotation = rotation; });
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		public static Object FindObjectOfType(Type type)
		{
			foreach (var g in Player.objects.ToArray())
				if (g.activeInHierarchy)
					foreach (var c in g.components)
						if (type.IsInstanceOfType(c) && !c.destroyed)
							return c;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Player.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			if (!value)
				Player.Disable(this);
			active = value;
			if (value && !Player.building)
				Player.Wake(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			if (!Player.building && transform != null && activeInHierarchy)
				c.Wake();
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (var c in components)
				if (c is T && !c.destroyed)
					return (T)c;
			return null;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public void SendMessage(string methodName, object value = null)
		{
			// A missing receiver is passed over silently here, whereas Unity's default options log
			// an error when no component has the method.
			foreach (var c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					((MonoBehaviour)c).Call(methodName, value);
		}

		public static GameObject Find(string name)
		{
			return Player.objects.Find(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Player.objects.Find(g => g.tag == tag && g.activeInHierarchy);
		}

		// Instantiate: copies this object, its components' fields and its children; references into
		// the copied tree point at the copies, as in Unity.
		internal GameObject Clone(Action<GameObject> place)
		{
			var map = new Dictionary<object, object>();
			var copy = CloneTree(map);
			copy.name += "(Clone)";
			foreach (var o in map.Values)
				for (var t = o.GetType(); o is Component && t != typeof(Object); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						var v = f.GetValue(o);
						// Only a field whose value is itself a copied object or component is
						// redirected, so arrays and lists stay shared with the original. Unity
						// gives the copy its own arrays and lists and redirects the references
						// inside them.
						if (v != null && map.ContainsKey(v))
							f.SetValue(o, map[v]);
					}
			if (place != null)
				place(copy);
			if (!Player.building)
				Player.Wake(copy);
			return copy;
		}

		GameObject CloneTree(Dictionary<object, object> map)
		{
			var g = (GameObject)MemberwiseClone();
			map[this] = g;
			g.components = new List<Component>();
			foreach (var c in components)
			{
				var k = c.CloneFor(g);
				map[c] = k;
				g.components.Add(k);
			}
			g.transform = (Transform)map[transform];
			g.transform.children = new List<Transform>();
			g.transform.parentT = null;
			Player.objects.Add(g);
			foreach (var child in transform.children)
			{
				var cg = child.gameObject.CloneTree(map);
				cg.transform.parentT = g.transform;
				g.transform.children.Add(cg.transform);
			}
			return g;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool woke, started;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Camera camera { get { return gameObject.camera; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public AudioSource audio { get { return gameObject.audio; } }

		internal virtual Component CloneFor(GameObject g)
		{
			var k = (Component)MemberwiseClone();
			k.gameObject = g;
			k.woke = k.started = false;
			return k;
		}

		internal virtual void Wake() { woke = true; }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double at;
		internal int frame;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal object Call(string method, object arg = null)
		{
			var type = GetType();
			int n = arg == null ? 0 : 1;
			string key = type.FullName + "." + method + n;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (var t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
						c => c.Name == method && c.GetParameters().Length == n);
				methods[key] = m;
			}
			if (m == null)
				return null;
			try
			{
				return m.Invoke(this, n == 1 ? new[] { arg } : null);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log("Exception in " + type.Name + "." + method + ": " + e.InnerException);
				return null;
			}
		}

		internal override void Wake()
		{
			base.Wake();
			Call("Awake");
			if (enabled)
				Call("OnEnable");
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { owner = this, routine = routine };
			Player.coroutines.Add(co);
			Player.Step(co);
			return co;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Call(methodName));
		}

		public void StopAllCoroutines()
		{
			foreach (var co in Player.coroutines)
				if (co.owner == this)
					co.done = true;
		}

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Player.invokes.Add(new Player.Invocation { owner = this, method = methodName, at = Player.now + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			foreach (var i in Player.invokes)
				if (i.owner == this && i.method == methodName)
					i.cancelled = true;
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	public class DisallowMultipleComponent : Attribute { }
}
