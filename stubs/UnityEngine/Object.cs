// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Behaviour and the attributes the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Marks a component class as part of a stand-in library: GetComponent adds it on first use.</summary>
	[AttributeUsage (AttributeTargets.Class, Inherited = false)]
	public sealed class StandInAttribute : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Class, Inherited = false)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName)
		{
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1,
	}

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException (string message) : base (message)
		{
		}
	}

	public class Object
	{
		static int nextId;
		internal readonly int id = ++nextId;
		internal bool destroyed;
		string objectName = "";

		public virtual string name {
			get { return objectName; }
			set { objectName = value ?? ""; }
		}

		public override string ToString ()
		{
			return name + " (" + GetType ().FullName + ")";
		}

		public override bool Equals (object other)
		{
			return base.Equals (other);
		}

		public override int GetHashCode ()
		{
			return id;
		}

		static bool IsNull (Object o)
		{
			return ReferenceEquals (o, null) || o.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			bool an = IsNull (a), bn = IsNull (b);
			if (an || bn) {
				return an && bn;
			}
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Cloner.Instantiate (original, position, rotation, true);
		}

		public static T Instantiate<T> (T original) where T : Object
		{
			return (T)Cloner.Instantiate (original, Vector3.zero, Quaternion.identity, false);
		}

		/// <summary>Destroys the object (a GameObject with its children, or one component) at the end of the frame.</summary>
		public static void Destroy (Object obj)
		{
			Destroy (obj, 0f);
		}

		public static void Destroy (Object obj, float t)
		{
			if (obj == null) {
				return;
			}
			EngineHost.ScheduleDestroy (obj, t);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component) {
				go = ((Component)target).gameObject;
			}
			if (go != null) {
				go.transform.root.gameObject.keepOnLoad = true;
			}
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool activeSelfValue = true;
		internal bool prefabRoot;
		internal bool keepOnLoad;
		internal int activeCacheVersion = -1;
		internal bool activeCache;
		readonly Transform trans;
		string tagValue = "Untagged";

		public GameObject () : this ("New Game Object")
		{
		}

		public GameObject (string name) : this (name, false)
		{
		}

		internal GameObject (string name, bool prefab)
		{
			prefabRoot = prefab;
			trans = new Transform ();
			trans.gameObjectRef = this;
			components.Add (trans);
			base.name = name;
			EngineHost.RegisterObject (this);
		}

		public override string name {
			get { return base.name; }
			set {
				string old = base.name;
				base.name = value;
				EngineHost.Rename (this, old);
			}
		}

		public Transform transform {
			get { return trans; }
		}

		public GameObject gameObject {
			get { return this; }
		}

		public string tag {
			get { return tagValue; }
			// Any string is accepted here and null becomes "Untagged", unlike Unity, which throws
			// a UnityException when the tag is not one defined in the project.
			set { tagValue = value ?? "Untagged"; }
		}

		/// <summary>
		/// The layer is stored without any range check, unlike Unity, which rejects a value outside
		/// 0 to 31 and logs an error.
		/// </summary>
		public int layer { get; set; }

		public bool activeSelf {
			get { return activeSelfValue; }
		}

		/// <summary>Active itself and all its parents, and part of the scene (a prefab is never active).</summary>
		public bool activeInHierarchy {
			get {
				if (activeCacheVersion == EngineHost.hierarchyVersion) {
					return activeCache;
				}
				bool value;
				if (destroyed || !activeSelfValue) {
					value = false;
				} else if (trans.parentRef == null) {
					value = !prefabRoot;
				} else {
					value = trans.parentRef.gameObjectRef.activeInHierarchy;
				}
				activeCache = value;
				activeCacheVersion = EngineHost.hierarchyVersion;
				return value;
			}
		}

		/// <summary>True when the root of this object is a scene root (not a prefab) and it is not destroyed.</summary>
		internal bool inScene {
			get { return !destroyed && !trans.root.gameObjectRef.prefabRoot; }
		}

		public void SetActive (bool value)
		{
			CheckAlive ();
			if (activeSelfValue == value) {
				return;
			}
			bool was = activeInHierarchy;
			activeSelfValue = value;
			EngineHost.hierarchyVersion++;
			bool now = activeInHierarchy;
			if (was != now) {
				EngineHost.ActivationChanged (this, now);
			}
		}

		public AudioSource audio {
			get { return GetComponent<AudioSource> (); }
		}

		/// <summary>The first component of type T; an engine or stand-in component is added on first use,
		/// a game script is not (null when absent).</summary>
		public T GetComponent<T> ()
		{
			CheckAlive ();
			for (int i = 0; i < components.Count; i++) {
				if (components [i] is T found && !components [i].destroyed) {
					return found;
				}
			}
			// Unity's GetComponent never adds a component: it returns null when none of that type
			// is attached. Code that relies on a null check for engine types behaves differently
			// here.
			if (EngineHost.IsAutoAdded (typeof(T))) {
				return (T)(object)AddComponent (typeof(T));
			}
			return default(T);
		}

		public Component GetComponent (Type type)
		{
			CheckAlive ();
			for (int i = 0; i < components.Count; i++) {
				if (type.IsInstanceOfType (components [i]) && !components [i].destroyed) {
					return components [i];
				}
			}
			if (EngineHost.IsAutoAdded (type)) {
				return AddComponent (type);
			}
			return null;
		}

		public T[] GetComponents<T> ()
		{
			List<T> found = new List<T> ();
			foreach (Component c in components) {
				if (c is T t && !c.destroyed) {
					found.Add (t);
				}
			}
			return found.ToArray ();
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive = false)
		{
			List<T> found = new List<T> ();
			trans.CollectInChildren (found, includeInactive);
			return found.ToArray ();
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type type)
		{
			CheckAlive ();
			return EngineHost.AddComponent (this, type, true);
		}

		/// <summary>Like Unity, a destroyed object throws MissingReferenceException when used.</summary>
		void CheckAlive ()
		{
			if (destroyed) {
				throw new MissingReferenceException ("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
			}
		}

		public void SendMessage (string methodName)
		{
			EngineHost.SendMessage (this, methodName, EngineHost.NoArgument, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage (string methodName, object value)
		{
			EngineHost.SendMessage (this, methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage (string methodName, SendMessageOptions options)
		{
			EngineHost.SendMessage (this, methodName, EngineHost.NoArgument, options);
		}

		public void SendMessage (string methodName, object value, SendMessageOptions options)
		{
			EngineHost.SendMessage (this, methodName, value, options);
		}

		/// <summary>The active scene object with that name, or with that path suffix ("a/b/c").
		/// When no object of that name exists in the scene at all, it is made on first use.</summary>
		public static GameObject Find (string name)
		{
			// Unity's GameObject.Find returns null when nothing matches and never creates an
			// object.
			return EngineHost.Find (name, true);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return EngineHost.FindWithTag (tag);
		}
	}

	public class Component : Object
	{
		internal GameObject gameObjectRef;
		internal bool awoken;
		internal bool deferred;
		internal bool needsFill;

		public GameObject gameObject {
			get { return gameObjectRef; }
		}

		public Transform transform {
			get { return gameObjectRef.transform; }
		}

		public override string name {
			get { return gameObjectRef != null ? gameObjectRef.name : base.name; }
			set {
				if (gameObjectRef != null) {
					gameObjectRef.name = value;
				} else {
					base.name = value;
				}
			}
		}

		public ParticleSystem particleSystem {
			get { return gameObjectRef.GetComponent<ParticleSystem> (); }
		}

		public Renderer renderer {
			get { return gameObjectRef.GetComponent<Renderer> (); }
		}

		public T GetComponent<T> ()
		{
			return gameObjectRef.GetComponent<T> ();
		}

		public T[] GetComponents<T> ()
		{
			return gameObjectRef.GetComponents<T> ();
		}
	}

	public class Behaviour : Component
	{
		internal bool enabledValue = true;
		internal bool onEnableCalled;

		/// <summary>Enabling or disabling runs OnEnable/OnDisable when the object is active.</summary>
		public bool enabled {
			get { return enabledValue; }
			set {
				if (enabledValue == value) {
					return;
				}
				enabledValue = value;
				EngineHost.EnabledChanged (this);
			}
		}
	}
}
