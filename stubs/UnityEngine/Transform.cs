// Stand-in for the Unity engine (UnityEngine): Transform, the hierarchy with real position/rotation/scale composition.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parentRef;
		internal readonly List<Transform> children = new List<Transform> ();
		Vector3 localPos = Vector3.zero;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;
		bool hasEulerHint;
		Vector3 eulerHint;

		// world matrix cache for one physics pass
		internal int matrixStamp = -1;
		internal Affine matrix;

		internal Transform ()
		{
		}

		// ---------- hierarchy ----------

		/// <summary>Setting the parent keeps the world position, rotation and scale, as Unity does.</summary>
		public Transform parent {
			get { return parentRef; }
			set { SetParent (value, true); }
		}

		public void SetParent (Transform newParent, bool worldPositionStays)
		{
			if (newParent == parentRef) {
				return;
			}
			if (newParent != null) {
				for (Transform t = newParent; t != null; t = t.parentRef) {
					if (t == this) {
						return;
					}
				}
			}
			Vector3 wp = Vector3.zero, ws = Vector3.one;
			Quaternion wr = Quaternion.identity;
			if (worldPositionStays) {
				wp = position;
				wr = rotation;
				ws = lossyScale;
			}
			bool was = gameObjectRef.activeInHierarchy;
			Attach (newParent);
			if (worldPositionStays) {
				if (parentRef == null) {
					localPos = wp;
					SetLocalRotation (wr);
					localScl = ws;
				} else {
					localPos = parentRef.InverseTransformPoint (wp);
					SetLocalRotation (Quaternion.Inverse (parentRef.rotation) * wr);
					Vector3 ps = parentRef.lossyScale;
					localScl = new Vector3 (Div (ws.x, ps.x), Div (ws.y, ps.y), Div (ws.z, ps.z));
				}
			}
			bool now = gameObjectRef.activeInHierarchy;
			if (was != now) {
				EngineHost.ActivationChanged (gameObjectRef, now);
			}
		}

		static float Div (float a, float b)
		{
			return b == 0f ? 0f : a / b;
		}

		/// <summary>Moves this transform under newParent without touching the local values.</summary>
		internal void Attach (Transform newParent)
		{
			if (parentRef != null) {
				parentRef.children.Remove (this);
			} else {
				EngineHost.RemoveRoot (gameObjectRef);
			}
			parentRef = newParent;
			if (parentRef != null) {
				parentRef.children.Add (this);
			} else {
				EngineHost.AddRoot (gameObjectRef);
			}
			EngineHost.hierarchyVersion++;
		}

		public Transform root {
			get {
				Transform t = this;
				while (t.parentRef != null) {
					t = t.parentRef;
				}
				return t;
			}
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index)
		{
			if (index < 0 || index >= children.Count) {
				throw new UnityException ("Transform child out of bounds");
			}
			return children [index];
		}

		/// <summary>The child at a name or "a/b/c" path (inactive ones too); a missing one is made on first use.</summary>
		public Transform Find (string name)
		{
			// Unity's Transform.Find returns null for a missing child and never creates one, so a
			// lookup that fails in Unity succeeds here and adds new objects to the hierarchy.
			return FindPath (name, true);
		}

		public Transform FindChild (string name)
		{
			return FindPath (name, true);
		}

		internal Transform FindPath (string path, bool create)
		{
			if (string.IsNullOrEmpty (path)) {
				return this;
			}
			Transform current = this;
			foreach (string part in path.Split ('/')) {
				if (part.Length == 0) {
					continue;
				}
				Transform next = null;
				foreach (Transform c in current.children) {
					if (c.gameObjectRef.name == part && !c.destroyed) {
						next = c;
						break;
					}
				}
				if (next == null) {
					if (!create) {
						return null;
					}
					next = current.MakeChild (part);
				}
				current = next;
			}
			return current;
		}

		/// <summary>A new active child with identity local values.</summary>
		internal Transform MakeChild (string name)
		{
			GameObject go = new GameObject (name);
			go.transform.SetParent (this, false);
			return go.transform;
		}

		internal IEnumerable<GameObject> SelfAndDescendants ()
		{
			yield return gameObjectRef;
			foreach (Transform c in children.ToArray ()) {
				foreach (GameObject g in c.SelfAndDescendants ()) {
					yield return g;
				}
			}
		}

		internal void CollectInChildren<T> (List<T> found, bool includeInactive)
		{
			foreach (Component c in gameObjectRef.components) {
				if (c is T t && !c.destroyed) {
					found.Add (t);
				}
			}
			foreach (Transform child in children) {
				if (includeInactive || child.gameObjectRef.activeSelf) {
					child.CollectInChildren (found, includeInactive);
				}
			}
		}

		// ---------- local values ----------

		public Vector3 localPosition {
			get { return localPos; }
			set { localPos = value; }
		}

		public Quaternion localRotation {
			get { return localRot; }
			set { SetLocalRotation (value); }
		}

		void SetLocalRotation (Quaternion q)
		{
			localRot = q;
			hasEulerHint = false;
		}

		public Vector3 localScale {
			get { return localScl; }
			set { localScl = value; }
		}

		public Vector3 localEulerAngles {
			get { return hasEulerHint ? eulerHint : localRot.eulerAngles; }
			set {
				localRot = Quaternion.Euler (value);
				eulerHint = value;
				hasEulerHint = true;
			}
		}

		// ---------- world values ----------

		public Vector3 position {
			get { return parentRef == null ? localPos : parentRef.TransformPoint (localPos); }
			set { localPos = parentRef == null ? value : parentRef.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return parentRef == null ? localRot : parentRef.rotation * localRot; }
			set { SetLocalRotation (parentRef == null ? value : Quaternion.Inverse (parentRef.rotation) * value); }
		}

		public Vector3 lossyScale {
			// This is the component-wise product of the parent's lossy scale and the local scale,
			// with rotation ignored. Unity derives lossyScale from the world matrix, so the two
			// can differ under a rotated parent with non-uniform scale.
			get { return parentRef == null ? localScl : Vector3.Scale (parentRef.lossyScale, localScl); }
		}

		/// <summary>A local point of this transform in world space.</summary>
		public Vector3 TransformPoint (Vector3 p)
		{
			for (Transform t = this; t != null; t = t.parentRef) {
				p = t.localPos + t.localRot * Vector3.Scale (t.localScl, p);
			}
			return p;
		}

		/// <summary>A world point in the local space of this transform.</summary>
		public Vector3 InverseTransformPoint (Vector3 p)
		{
			if (parentRef != null) {
				p = parentRef.InverseTransformPoint (p);
			}
			p = Quaternion.Inverse (localRot) * (p - localPos);
			return new Vector3 (Div (p.x, localScl.x), Div (p.y, localScl.y), Div (p.z, localScl.z));
		}

		/// <summary>The world matrix, computed once per stamp (one physics pass).</summary>
		internal Affine WorldMatrix (int stamp)
		{
			if (matrixStamp == stamp) {
				return matrix;
			}
			Affine local = Affine.TRS (localPos, localRot, localScl);
			matrix = parentRef == null ? local : Affine.Multiply (parentRef.WorldMatrix (stamp), local);
			matrixStamp = stamp;
			return matrix;
		}
	}

	/// <summary>A 3x4 affine matrix (rotation/scale plus translation).</summary>
	internal struct Affine
	{
		public float m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23;

		public static Affine TRS (Vector3 t, Quaternion q, Vector3 s)
		{
			float x = q.x, y = q.y, z = q.z, w = q.w;
			float xx = x * x, yy = y * y, zz = z * z, xy = x * y, xz = x * z, yz = y * z, wx = w * x, wy = w * y, wz = w * z;
			Affine m;
			m.m00 = (1f - 2f * (yy + zz)) * s.x;
			m.m01 = 2f * (xy - wz) * s.y;
			m.m02 = 2f * (xz + wy) * s.z;
			m.m10 = 2f * (xy + wz) * s.x;
			m.m11 = (1f - 2f * (xx + zz)) * s.y;
			m.m12 = 2f * (yz - wx) * s.z;
			m.m20 = 2f * (xz - wy) * s.x;
			m.m21 = 2f * (yz + wx) * s.y;
			m.m22 = (1f - 2f * (xx + yy)) * s.z;
			m.m03 = t.x;
			m.m13 = t.y;
			m.m23 = t.z;
			return m;
		}

		public static Affine Multiply (Affine a, Affine b)
		{
			Affine m;
			m.m00 = a.m00 * b.m00 + a.m01 * b.m10 + a.m02 * b.m20;
			m.m01 = a.m00 * b.m01 + a.m01 * b.m11 + a.m02 * b.m21;
			m.m02 = a.m00 * b.m02 + a.m01 * b.m12 + a.m02 * b.m22;
			m.m03 = a.m00 * b.m03 + a.m01 * b.m13 + a.m02 * b.m23 + a.m03;
			m.m10 = a.m10 * b.m00 + a.m11 * b.m10 + a.m12 * b.m20;
			m.m11 = a.m10 * b.m01 + a.m11 * b.m11 + a.m12 * b.m21;
			m.m12 = a.m10 * b.m02 + a.m11 * b.m12 + a.m12 * b.m22;
			m.m13 = a.m10 * b.m03 + a.m11 * b.m13 + a.m12 * b.m23 + a.m13;
			m.m20 = a.m20 * b.m00 + a.m21 * b.m10 + a.m22 * b.m20;
			m.m21 = a.m20 * b.m01 + a.m21 * b.m11 + a.m22 * b.m21;
			m.m22 = a.m20 * b.m02 + a.m21 * b.m12 + a.m22 * b.m22;
			m.m23 = a.m20 * b.m03 + a.m21 * b.m13 + a.m22 * b.m23 + a.m23;
			return m;
		}

		public Vector3 Point (Vector3 p)
		{
			return new Vector3 (m00 * p.x + m01 * p.y + m02 * p.z + m03, m10 * p.x + m11 * p.y + m12 * p.z + m13, m20 * p.x + m21 * p.y + m22 * p.z + m23);
		}
	}

	public class UnityException : Exception
	{
		public UnityException (string message) : base (message)
		{
		}
	}
}
