// Stand-in for Unity's engine (UnityEngine, 4.x API): gravity, box contacts and raycasts along +z.
// No collision response: bodies pass through each other, and the scripts decide what a contact does.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		public float drag;
		public Vector3 velocity;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual Vector3 Center { get { return transform.position; } }
		internal virtual Vector3 Half { get { return Vector3.zero; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal override Vector3 Half
		{
			get
			{
				var s = transform.lossyScale;
				return new Vector3(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2, Math.Abs(size.z * s.z) / 2);
			}
		}
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public const float Gravity = -9.81f;
		internal static HashSet<Tuple<Collider, Collider>> contacts = new HashSet<Tuple<Collider, Collider>>();

		static List<Collider> Colliders()
		{
			var list = new List<Collider>();
			foreach (var g in Player.objects.ToArray())
				if (g.activeInHierarchy)
					foreach (var c in g.components)
						if (c is Collider && ((Collider)c).enabled && !c.destroyed)
							list.Add((Collider)c);
			return list;
		}

		static bool Moving(Collider c)
		{
			var rb = c.rigidbody;
			return rb && !rb.isKinematic;
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 d = a.Center - b.Center, ha = a.Half, hb = b.Half;
			return Math.Abs(d.x) < ha.x + hb.x && Math.Abs(d.y) < ha.y + hb.y && Math.Abs(d.z) < ha.z + hb.z;
		}

		internal static void Step(float dt)
		{
			foreach (var g in Player.objects.ToArray())
			{
				var rb = g.rigidbody;
				if (rb && g.activeInHierarchy && !rb.isKinematic)
				{
					if (rb.useGravity)
						rb.velocity.y += Gravity * dt;
					rb.velocity = rb.velocity * Math.Max(0, 1 - rb.drag * dt);
					g.transform.position += rb.velocity * dt;
				}
			}
			var all = Colliders();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					var pair = Tuple.Create(a, b);
					// A pair with a trigger never counts here, so no OnTriggerEnter is sent, while
					// Unity sends one when a trigger overlaps. Only OnCollisionEnter goes out,
					// once per pair, with no Stay or Exit.
					bool touching = !a.isTrigger && !b.isTrigger && (Moving(a) || Moving(b)) && Overlap(a, b);
					if (!touching)
						contacts.Remove(pair);
					else if (contacts.Add(pair) && a && b)
					{
						a.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = b.gameObject, collider = b });
						b.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = a.gameObject, collider = a });
					}
				}
		}

		// The nearest enabled box that the ray (along +z) passes through.
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
		{
			hit = new RaycastHit { distance = float.PositiveInfinity };
			foreach (var c in Colliders())
			{
				Vector3 d = ray.origin - c.Center, h = c.Half;
				// ray.direction is ignored and the cast always runs along +z from the origin;
				// Unity casts along the direction given.
				float distance = Math.Max(0, -d.z - h.z);
				if (Math.Abs(d.x) < h.x && Math.Abs(d.y) < h.y && d.z < h.z && distance <= maxDistance && distance < hit.distance)
					hit = new RaycastHit { collider = c, distance = distance };
			}
			return hit.collider != null;
		}
	}
}
