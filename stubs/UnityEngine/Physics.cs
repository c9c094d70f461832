// Stand-in for the Unity engine (UnityEngine): Collider, BoxCollider and the trigger overlap test run each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		internal bool enabledValue = true;

		/// <summary>A disabled collider touches nothing.</summary>
		public bool enabled {
			get { return enabledValue; }
			set { enabledValue = value; }
		}

		public bool isTrigger { get; set; }

		/// <summary>The world box on x and y (z is ignored), or false when this collider has no box.</summary>
		internal virtual bool WorldBox (int stamp, out float minX, out float minY, out float maxX, out float maxY)
		{
			minX = minY = maxX = maxY = 0f;
			return false;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override bool WorldBox (int stamp, out float minX, out float minY, out float maxX, out float maxY)
		{
			Affine m = transform.WorldMatrix (stamp);
			Vector3 h = size * 0.5f;
			minX = minY = float.PositiveInfinity;
			maxX = maxY = float.NegativeInfinity;
			for (int i = 0; i < 8; i++) {
				Vector3 corner = new Vector3 (center.x + ((i & 1) == 0 ? -h.x : h.x), center.y + ((i & 2) == 0 ? -h.y : h.y), center.z + ((i & 4) == 0 ? -h.z : h.z));
				Vector3 p = m.Point (corner);
				if (p.x < minX) {
					minX = p.x;
				}
				if (p.x > maxX) {
					maxX = p.x;
				}
				if (p.y < minY) {
					minY = p.y;
				}
				if (p.y > maxY) {
					maxY = p.y;
				}
			}
			return true;
		}
	}

	/// <summary>
	/// Each frame: the world boxes of enabled colliders on active objects, a pair overlapping on x and y
	/// of which one is a trigger gets OnTriggerEnter once, OnTriggerStay while it lasts and
	/// OnTriggerExit after; the message goes to both objects.
	/// </summary>
	internal static class Physics
	{
		static List<Collider> colliders = new List<Collider> ();
		static Dictionary<long, Contact> contacts = new Dictionary<long, Contact> ();
		static List<long> contactOrder = new List<long> ();
		static int stamp;

		struct Contact
		{
			public Collider a, b;
		}

		struct Box
		{
			public Collider c;
			public float minX, minY, maxX, maxY;
		}

		internal static void Register (Collider c)
		{
			colliders.Add (c);
		}

		internal static void Reset ()
		{
			colliders = new List<Collider> ();
			contacts = new Dictionary<long, Contact> ();
			contactOrder = new List<long> ();
		}

		internal static void Compact ()
		{
			colliders.RemoveAll (c => c.destroyed);
		}

		static readonly List<Box> all = new List<Box> ();
		static readonly List<Box> triggers = new List<Box> ();

		internal static void Step ()
		{
			stamp++;
			all.Clear ();
			triggers.Clear ();
			// the boxes of the other colliders are needed only when a trigger is about
			for (int pass = 0; pass < 2; pass++) {
				foreach (Collider c in colliders) {
					if (c.isTrigger != (pass == 0) || c.destroyed || !c.enabledValue || !c.gameObjectRef.activeInHierarchy) {
						continue;
					}
					Box box = new Box { c = c };
					if (!c.WorldBox (stamp, out box.minX, out box.minY, out box.maxX, out box.maxY)) {
						continue;
					}
					all.Add (box);
					if (c.isTrigger) {
						triggers.Add (box);
					}
				}
				if (triggers.Count == 0) {
					break;
				}
			}
			Dictionary<long, Contact> now = new Dictionary<long, Contact> ();
			List<long> nowOrder = new List<long> ();
			foreach (Box t in triggers) {
				foreach (Box o in all) {
					if (o.c == (object)t.c || o.c.gameObjectRef == (object)t.c.gameObjectRef) {
						continue;
					}
					if (o.c.isTrigger && o.c.id < t.c.id) {
						continue;
					}
					if (t.maxX < o.minX || o.maxX < t.minX || t.maxY < o.minY || o.maxY < t.minY) {
						continue;
					}
					long key = Key (t.c, o.c);
					if (!now.ContainsKey (key)) {
						now [key] = new Contact { a = t.c, b = o.c };
						nowOrder.Add (key);
					}
				}
			}
			Dictionary<long, Contact> before = contacts;
			List<long> beforeOrder = contactOrder;
			contacts = now;
			contactOrder = nowOrder;
			foreach (long key in nowOrder) {
				Contact k = now [key];
				string message = before.ContainsKey (key) ? "OnTriggerStay" : "OnTriggerEnter";
				Send (k, message);
			}
			foreach (long key in beforeOrder) {
				if (!now.ContainsKey (key)) {
					Contact k = before [key];
					if (!k.a.destroyed && !k.b.destroyed) {
						Send (k, "OnTriggerExit");
					}
				}
			}
		}

		static void Send (Contact k, string message)
		{
			if (k.a.destroyed || k.b.destroyed) {
				return;
			}
			EngineHost.SendTrigger (k.a.gameObjectRef, message, k.b);
			if (k.a.destroyed || k.b.destroyed) {
				return;
			}
			EngineHost.SendTrigger (k.b.gameObjectRef, message, k.a);
		}

		static long Key (Collider x, Collider y)
		{
			int lo = Math.Min (x.id, y.id), hi = Math.Max (x.id, y.id);
			return ((long)lo << 32) | (uint)hi;
		}
	}
}
