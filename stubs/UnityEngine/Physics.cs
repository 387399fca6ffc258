// Stand-in for the Unity engine's physics (UnityEngine): box and sphere colliders, rigidbodies that
// fall under gravity, layers kept apart, and the trigger and collision messages that overlaps start.
// Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		internal virtual Vector3 half { get { return Vector3.zero; } }
		internal virtual float round { get { return 0; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 half {
			get { Vector3 s = transform.localScale; return new Vector3(size.x * s.x, size.y * s.y, size.z * s.z) * 0.5f; }
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		/// <summary>
		/// The radius is not scaled by the transform here, unlike Unity, which scales a sphere
		/// collider by its object's scale.
		/// </summary>
		internal override float round { get { return radius; } }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
	}

	public static class Physics
	{
		static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
		static readonly HashSet<Tuple<int, int>> _ignored = new HashSet<Tuple<int, int>>();
		static HashSet<Tuple<Collider, Collider>> _touching = new HashSet<Tuple<Collider, Collider>>();

		public static void IgnoreLayerCollision(int layer1, int layer2) {
			_ignored.Add(Tuple.Create(Math.Min(layer1, layer2), Math.Max(layer1, layer2)));
		}

		internal static void Reset() { _ignored.Clear(); _touching.Clear(); }

		internal static void Step() {
			foreach (Rigidbody body in Object.FindObjectsOfType(typeof(Rigidbody)))
				if (!body.isKinematic) {
					body.velocity = body.velocity + gravity * Time.deltaTime;
					body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
				}
			Collider[] all = Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>().ToArray();
			var now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
					if (all[i].gameObject != all[j].gameObject && Touch(all[i], all[j])) now.Add(Tuple.Create(all[i], all[j]));
			foreach (var pair in now.Where(p => !_touching.Contains(p)).ToList()) {
				Collider a = pair.Item1, b = pair.Item2;
				// Trigger messages go out here even when neither object has a Rigidbody, unlike
				// Unity, which sends trigger events only when at least one of the pair has one.
				if (a.isTrigger || b.isTrigger) {
					Engine.Send(a.gameObject, "OnTriggerEnter", b);
					Engine.Send(b.gameObject, "OnTriggerEnter", a);
				}
				else if (Falls(a) || Falls(b)) {
					Engine.Send(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
					Engine.Send(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
				}
			}
			foreach (var pair in _touching.Where(p => !now.Contains(p) && p.Item1 != null && p.Item2 != null).ToList())
				if ((pair.Item1.isTrigger || pair.Item2.isTrigger) && pair.Item1.gameObject.activeInHierarchy && pair.Item2.gameObject.activeInHierarchy) {
					Engine.Send(pair.Item1.gameObject, "OnTriggerExit", pair.Item2);
					Engine.Send(pair.Item2.gameObject, "OnTriggerExit", pair.Item1);
				}
			_touching = now;
		}

		static bool Falls(Collider c) {
			Rigidbody body = c.GetComponent<Rigidbody>();
			return body != null && !body.isKinematic;
		}

		/// <summary>Each collider is a box with rounded edges: a sphere is all round, a box has none.</summary>
		static bool Touch(Collider a, Collider b) {
			if (_ignored.Contains(Tuple.Create(Math.Min(a.gameObject.layer, b.gameObject.layer), Math.Max(a.gameObject.layer, b.gameObject.layer)))) return false;
			Vector3 d = a.transform.position - b.transform.position, h = a.half + b.half;
			Vector3 gap = new Vector3(Math.Max(0, Math.Abs(d.x) - h.x), Math.Max(0, Math.Abs(d.y) - h.y), Math.Max(0, Math.Abs(d.z) - h.z));
			return gap.magnitude <= a.round + b.round;
		}
	}
}
