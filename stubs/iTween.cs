// Stand-in for the iTween tweening library: the calls the scripts make. Each tween is a component
// on its object that moves, scales, rotates, shakes or fades it over scaled time, eased.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutQuad, easeOutExpo, easeOutBack, easeOutBounce, easeOutElastic }

	string kind;
	Hashtable args;
	bool local, running, killed;
	float time, delay, elapsed;
	EaseType ease;
	Vector3 from, to, applied;

	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args, false); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, "move", args, true); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args, false); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, "scale", args, true); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args, false); }
	public static void FadeFrom(GameObject target, Hashtable args) { Launch(target, "fade", args, true); }
	public static void PunchPosition(GameObject target, Hashtable args) { Launch(target, "punchposition", args, false); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, "punchscale", args, false); }
	public static void PunchScale(GameObject target, Vector3 amount, float time) { PunchScale(target, Hash("amount", amount, "time", time)); }

	// Places the object at percent (0 to 1) of the way along the path's points.
	public static void PutOnPath(GameObject target, Vector3[] path, float percent)
	{
		float t = Math.Max(0, Math.Min(1, percent)) * (path.Length - 1);
		int i = Math.Min((int)t, path.Length - 2);
		target.transform.position = path[i] + (path[i + 1] - path[i]) * (t - i);
	}

	static void Launch(GameObject target, string kind, Hashtable args, bool isFrom)
	{
		var t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		// Keys other than islocal, time, delay, easetype and the target values are ignored, so
		// oncomplete callbacks and looptype have no effect, unlike in iTween.
		t.local = args.ContainsKey("islocal") && (bool)args["islocal"];
		t.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
		t.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0;
		var e = args["easetype"];
		t.ease = e == null ? EaseType.easeOutExpo : e is EaseType ? (EaseType)e : (EaseType)Enum.Parse(typeof(EaseType), (string)e);
		if (isFrom)
		{
			// The object jumps to the given value now and tweens back to where it was.
			t.to = t.Value;
			t.from = t.Target(t.to);
			t.Value = t.from;
			t.running = true;
		}
	}

	Vector3 Target(Vector3 current)
	{
		var v = kind.StartsWith("punch") ? Vector3.zero : current;
		foreach (var key in new[] { "position", "scale", "amount" })
			if (args.ContainsKey(key))
				v = (Vector3)args[key];
		if (args.ContainsKey("x")) v.x = Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) v.y = Convert.ToSingle(args["y"]);
		if (args.ContainsKey("z")) v.z = Convert.ToSingle(args["z"]);
		if (args.ContainsKey("a")) v.x = Convert.ToSingle(args["a"]);
		return v;
	}

	Vector3 Value
	{
		get
		{
			switch (kind)
			{
				case "move": return local ? transform.localPosition : transform.position;
				// Rotation always uses local angles and ignores islocal; iTween rotates in world
				// angles unless islocal is set.
				case "rotate": return transform.localEulerAngles;
				case "fade": return new Vector3(renderer.material.color.a, 0, 0);
				case "punchposition": return transform.localPosition;
				default: return transform.localScale;
			}
		}
		set
		{
			switch (kind)
			{
				case "move": if (local) transform.localPosition = value; else transform.position = value; break;
				case "rotate": transform.localEulerAngles = value; break;
				case "fade": var c = renderer.material.color; c.a = value.x; renderer.material.color = c; break;
				case "punchposition": transform.localPosition = value; break;
				default: transform.localScale = value; break;
			}
		}
	}

	// A tween that starts replaces a running one of the same kind on its object; a replaced punch
	// takes back its offset.
	void Begin()
	{
		running = true;
		foreach (var other in gameObject.components.ToArray())
		{
			var t = other as iTween;
			if (t != null && t != this && t.running && !t.killed && t.kind == kind)
			{
				t.Value = t.Value - t.applied;
				t.Stop();
			}
		}
		from = Value;
		to = Target(from);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay || killed)
			return;
		if (!running)
			Begin();
		float p = time > 0 ? Math.Min(1, (elapsed - delay) / time) : 1;
		if (kind.StartsWith("punch"))
		{
			// Shakes by the amount, dying away fast, and ends where it was.
			var offset = to * (p >= 1 ? 0 : (float)(Math.Pow(2, -10 * p) * Math.Sin(p * 2 * Math.PI / 0.3)));
			Value = Value + offset - applied;
			applied = offset;
		}
		else
			Value = from + (to - from) * Ease(p);
		if (p >= 1)
			Stop();
	}

	void Stop()
	{
		killed = true;
		Destroy(this);
	}

	float Ease(float p)
	{
		switch (ease)
		{
			case EaseType.linear: return p;
			case EaseType.easeOutQuad: return 1 - (1 - p) * (1 - p);
			case EaseType.easeOutBack: float q = p - 1; return q * q * (2.70158f * q + 1.70158f) + 1;
			case EaseType.easeOutBounce: return Bounce(p);
			case EaseType.easeOutElastic: return p >= 1 ? 1 : (float)(Math.Pow(2, -10 * p) * Math.Sin((p - 0.075) * 2 * Math.PI / 0.3) + 1);
			default: return p >= 1 ? 1 : (float)(1 - Math.Pow(2, -10 * p));
		}
	}

	static float Bounce(float p)
	{
		if (p < 1 / 2.75f) return 7.5625f * p * p;
		if (p < 2 / 2.75f) { p -= 1.5f / 2.75f; return 7.5625f * p * p + .75f; }
		if (p < 2.5f / 2.75f) { p -= 2.25f / 2.75f; return 7.5625f * p * p + .9375f; }
		p -= 2.625f / 2.75f;
		return 7.5625f * p * p + .984375f;
	}
}
