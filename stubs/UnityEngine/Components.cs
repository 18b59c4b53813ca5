// Stand-in for Unity's engine (UnityEngine, 4.x API): transforms, camera, renderers, text, particles
// and audio. Nothing is drawn or heard: each keeps the state the scripts and the host read.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// A child's position is its parent's position plus its local position; foreach visits the children.
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			// The world position here is the parent's position plus the local one, ignoring the
			// parent's rotation and scale. Unity applies both, so a child at local y 0.1 under a
			// parent scaled 5 sits 0.5 up in Unity but 0.1 here.
			get { return parentT == null ? localPosition : parentT.position + localPosition; }
			set { localPosition = parentT == null ? value : value - parentT.position; }
		}

		public Quaternion localRotation { get { return Quaternion.Euler(localEulerAngles); } set { localEulerAngles = value.eulerAngles; } }
		/// <summary>
		/// Returns the local rotation even under a rotated parent, where Unity gives the world
		/// rotation.
		/// </summary>
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
		public Vector3 eulerAngles { get { return localEulerAngles; } set { localEulerAngles = value; } }

		public Vector3 lossyScale
		{
			get
			{
				var s = parentT == null ? Vector3.one : parentT.lossyScale;
				return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
			}
		}

		public Transform parent
		{
			get { return parentT; }
			set
			{
				var world = position;
				if (parentT != null)
					parentT.children.Remove(this);
				parentT = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}

		public void Rotate(Vector3 eulers) { localEulerAngles += eulers; }
		public void Translate(Vector3 translation) { localPosition += translation; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	// Orthographic, looking along +z; orthographicSize is half the screen's height in world units.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				var g = GameObject.FindGameObjectWithTag("MainCamera");
				return g ? g.camera : null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = 2 * orthographicSize / Screen.height;
			var c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
		}

		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward); }
	}

	public class Texture : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { float v; floats.TryGetValue(name, out v); return v; }
		public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }
		public Vector2 GetTextureOffset(string name) { Vector2 v; offsets.TryGetValue(name, out v); return v; }

		internal Material Copy()
		{
			var m = (Material)MemberwiseClone();
			m.floats = new Dictionary<string, float>(floats);
			m.offsets = new Dictionary<string, Vector2>(offsets);
			return m;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		public Material[] materials { get { return new[] { material }; } }

		internal override Component CloneFor(GameObject g)
		{
			var r = (Renderer)base.CloneFor(g);
			r.material = material.Copy();
			return r;
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	// Its transform's position is in viewport coordinates (0 to 1), as in Unity 4.
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		public Rect GetScreenRect()
		{
			var p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class Animator : Behaviour { }

	public class ParticleSystem : Component
	{
		public float duration = 1;
		float born;

		internal override void Wake() { base.Wake(); born = Time.time; }
		/// <summary>
		/// Alive for exactly duration after waking, whatever withChildren says, whereas Unity keeps
		/// it alive while particles remain.
		/// </summary>
		public bool IsAlive(bool withChildren) { return Time.time - born < duration; }
	}

	// Keeps what it last played, and whether its looping clip is playing.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool mute;
		public bool isPlaying;
		public AudioClip played;

		public void Play() { isPlaying = true; played = clip; }
		public void PlayOneShot(AudioClip clip) { played = clip; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}
