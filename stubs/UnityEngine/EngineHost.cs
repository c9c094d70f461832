// Stand-in for the Unity engine (UnityEngine): EngineHost, the scene registry and the frame loop that runs the scripts.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// What a host (the player, the tests, LeanTween) uses to run the engine: scenes, frames, input, prefabs.
	/// One frame: input and clock, trigger physics, Start, Update, coroutines, Invoke, FrameUpdate,
	/// LateUpdate, end-of-frame coroutines, destroys, OnApplicationQuit after Quit, a pending LoadLevel,
	/// PlayerPrefs written when changed.
	/// </summary>
	public static class EngineHost
	{
		/// <summary>Unscaled seconds per frame.</summary>
		public static float FrameStep = 0.02f;

		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested;

		/// <summary>Raised once a frame after every Update and the coroutines (LeanTween runs there).</summary>
		public static event Action FrameUpdate;

		/// <summary>Every exception thrown by a script callback, caught as Unity does.</summary>
		public static List<Exception> Exceptions = new List<Exception> ();

		internal static readonly object NoArgument = new object ();
		internal static int hierarchyVersion;

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static List<GameObject> roots = new List<GameObject> ();
		static List<GameObject> allObjects = new List<GameObject> ();
		static Dictionary<string, List<GameObject>> byName = new Dictionary<string, List<GameObject>> ();
		static List<MonoBehaviour> startQueue = new List<MonoBehaviour> ();
		static List<MonoBehaviour> updaters = new List<MonoBehaviour> ();
		static List<MonoBehaviour> lateUpdaters = new List<MonoBehaviour> ();
		static List<MonoBehaviour> live = new List<MonoBehaviour> ();
		static List<Component> pendingAwake = new List<Component> ();
		static int building;
		static string pendingLevel;
		static bool quitSent;
		static bool inFrame;
		static int destroyedSinceCompact;

		struct PendingDestroy
		{
			public Object target;
			public double due;
		}

		static List<PendingDestroy> pendingDestroy = new List<PendingDestroy> ();

		// ================= host API =================

		public static void RegisterScene (string name, Action build)
		{
			scenes [name] = build;
		}

		/// <summary>Destroys every object (kept ones too), resets clock, input, Exceptions, Quit and a
		/// pending LoadLevel, seeds Random from the clock as Unity does on every run, then builds the
		/// scene. FrameUpdate subscribers and PlayerPrefs stay.</summary>
		public static void Boot (string sceneName)
		{
			foreach (GameObject go in allObjects) {
				go.destroyed = true;
				foreach (Component c in go.components) {
					c.destroyed = true;
				}
			}
			roots = new List<GameObject> ();
			allObjects = new List<GameObject> ();
			byName = new Dictionary<string, List<GameObject>> ();
			startQueue = new List<MonoBehaviour> ();
			updaters = new List<MonoBehaviour> ();
			lateUpdaters = new List<MonoBehaviour> ();
			live = new List<MonoBehaviour> ();
			pendingAwake = new List<Component> ();
			pendingDestroy = new List<PendingDestroy> ();
			building = 0;
			inFrame = false;
			hierarchyVersion++;
			Coroutines.Reset ();
			Physics.Reset ();
			Time.Reset ();
			Input.Reset ();
			Random.InitState (unchecked ((int)DateTime.Now.Ticks));
			Exceptions.Clear ();
			QuitRequested = false;
			quitSent = false;
			pendingLevel = null;
			LoadScene (sceneName);
		}

		/// <summary>Runs one frame.</summary>
		public static void Frame ()
		{
			inFrame = true;
			Time.BeginFrame ();
			Input.BeginFrame ();
			Physics.Step ();
			RunStarts ();
			RunUpdates (updaters, false);
			Coroutines.ResumeAfterUpdate ();
			Coroutines.RunInvokes ();
			RaiseFrameUpdate ();
			RunUpdates (lateUpdaters, true);
			Coroutines.ResumeAtEndOfFrame ();
			RunDestroys ();
			inFrame = false;
			if (QuitRequested && !quitSent) {
				SendQuit ();
			}
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene (level);
			}
			PlayerPrefs.SaveIfChanged ();
			Input.EndFrame ();
			Compact ();
		}

		/// <summary>Runs frames for that many unscaled seconds (stops when Quit was requested).</summary>
		public static void Wait (float seconds)
		{
			int frames = (int)Math.Round (seconds / FrameStep, MidpointRounding.AwayFromZero);
			if (frames < 1 && seconds > 0f) {
				frames = 1;
			}
			for (int i = 0; i < frames && !QuitRequested; i++) {
				Frame ();
			}
		}

		/// <summary>Like GameObject.Find (name or path suffix) but never makes an object: an active match
		/// first, else an inactive one (so a host can show or tap what Find would not see), else null.</summary>
		public static GameObject Lookup (string path)
		{
			return Find (path, false);
		}

		/// <summary>An object outside the scene: no messages, not found by Find; Instantiate clones it into the scene.</summary>
		public static GameObject MakePrefab (string name)
		{
			return new GameObject (name, true);
		}

		/// <summary>GetKeyDown reports the key during the next frame only.</summary>
		public static void PressKey (KeyCode key)
		{
			Input.Press (key);
		}

		/// <summary>Feeds Input.mousePosition and mouse button 0 from the next frame on.</summary>
		public static void SetMouse (Vector3 position, bool down)
		{
			Input.SetMouse (position, down);
		}

		/// <summary>Switches PlayerPrefs to that file and loads it.</summary>
		public static void UsePrefsFile (string path)
		{
			PlayerPrefs.UseFile (path);
		}

		/// <summary>Prints an exception caught from a script callback as one line and keeps it in Exceptions.</summary>
		public static void Report (Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null) {
				e = e.InnerException;
			}
			Exceptions.Add (e);
			string where = "?";
			try {
				StackFrame[] frames = new StackTrace (e, false).GetFrames ();
				if (frames != null && frames.Length > 0) {
					MethodBase m = frames [0].GetMethod ();
					if (m != null) {
						where = (m.DeclaringType != null ? m.DeclaringType.Name + "." : "") + m.Name;
					}
				}
			} catch (Exception) {
			}
			Console.WriteLine ("Exception: " + e.GetType ().Name + ": " + e.Message + " at " + where);
		}

		// ================= scenes =================

		internal static void RequestQuit ()
		{
			QuitRequested = true;
			if (!inFrame && !quitSent) {
				SendQuit ();
			}
		}

		static void SendQuit ()
		{
			quitSent = true;
			Broadcast ("OnApplicationQuit", NoArgument);
			PlayerPrefs.Save ();
		}

		internal static void RequestLoad (string name)
		{
			pendingLevel = name;
		}

		static void LoadScene (string name)
		{
			Action build;
			if (name == null || !scenes.TryGetValue (name, out build)) {
				Console.WriteLine ("Level '" + name + "' couldn't be loaded because it has not been registered.");
				return;
			}
			foreach (GameObject go in roots.ToArray ()) {
				if (!go.destroyed && !go.keepOnLoad) {
					DestroyNow (go);
				}
			}
			Application.currentLevel = name;
			Build (build);
		}

		/// <summary>Runs a scene build: Awake/OnEnable of everything made meanwhile wait until it returns.</summary>
		static void Build (Action build)
		{
			building++;
			try {
				build ();
			} finally {
				building--;
			}
			if (building == 0) {
				List<Component> list = pendingAwake;
				pendingAwake = new List<Component> ();
				foreach (Component c in list) {
					c.deferred = false;
				}
				foreach (Component c in list) {
					if (c.needsFill) {
						c.needsFill = false;
						if (!c.destroyed) {
							FillFields (c);
						}
					}
				}
				foreach (Component c in list) {
					Activate (c);
				}
			}
		}

		// ================= registry =================

		internal static void RegisterObject (GameObject go)
		{
			allObjects.Add (go);
			AddName (go, go.name);
			if (!go.prefabRoot) {
				roots.Add (go);
			}
		}

		static void AddName (GameObject go, string name)
		{
			List<GameObject> list;
			if (!byName.TryGetValue (name, out list)) {
				list = new List<GameObject> ();
				byName [name] = list;
			}
			list.Add (go);
		}

		internal static void Rename (GameObject go, string old)
		{
			List<GameObject> list;
			if (old != null && byName.TryGetValue (old, out list)) {
				list.Remove (go);
			}
			if (!go.destroyed) {
				AddName (go, go.name);
			}
		}

		internal static void AddRoot (GameObject go)
		{
			if (!go.prefabRoot && !go.destroyed) {
				roots.Add (go);
			}
		}

		internal static void RemoveRoot (GameObject go)
		{
			roots.Remove (go);
		}

		internal static bool IsStandIn (Type t)
		{
			string ns = t.Namespace;
			return (ns != null && (ns == "UnityEngine" || ns.StartsWith ("UnityEngine.", StringComparison.Ordinal))) || t.IsDefined (typeof(StandInAttribute), false);
		}

		static readonly Dictionary<Type, bool> autoAdded = new Dictionary<Type, bool> ();

		/// <summary>True for a concrete engine or stand-in component type (GetComponent adds it on first use).</summary>
		internal static bool IsAutoAdded (Type t)
		{
			bool result;
			if (!autoAdded.TryGetValue (t, out result)) {
				result = typeof(Component).IsAssignableFrom (t) && !t.IsAbstract && !t.ContainsGenericParameters && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(Collider) && t != typeof(Transform) && IsStandIn (t);
				autoAdded [t] = result;
			}
			return result;
		}

		internal static Component AddComponent (GameObject go, Type type, bool fill)
		{
			if (type == null || !typeof(Component).IsAssignableFrom (type) || type.IsAbstract || type == typeof(Transform)) {
				throw new ArgumentException ("AddComponent: " + type + " is not a component type that can be added");
			}
			Component c = (Component)Activator.CreateInstance (type, true);
			c.gameObjectRef = go;
			go.components.Add (c);
			if (c is Collider) {
				Physics.Register ((Collider)c);
			}
			bool fillFields = fill && !IsStandIn (type);
			if (building > 0) {
				// filled after the build, so the fields the scene sets are not replaced
				c.needsFill = fillFields;
				c.deferred = true;
				pendingAwake.Add (c);
			} else {
				if (fillFields) {
					FillFields (c);
				}
				Activate (c);
			}
			return c;
		}

		/// <summary>A new game script's null public GameObject/Transform/stand-in component fields get
		/// child objects named after the field (an existing child of that name is used), before Awake;
		/// for a script added during a scene build, after the build has set its fields.</summary>
		static void FillFields (Component c)
		{
			// Unity leaves an unassigned reference field null; here such fields get child objects
			// instead, so code that tests them for null finds objects where Unity would give null.
			foreach (FieldInfo f in Messages.FillableFields (c.GetType ())) {
				if (f.GetValue (c) != null) {
					continue;
				}
				Transform child = c.transform.FindPath (f.Name, true);
				if (f.FieldType == typeof(GameObject)) {
					f.SetValue (c, child.gameObject);
				} else if (f.FieldType == typeof(Transform)) {
					f.SetValue (c, child);
				} else {
					f.SetValue (c, child.gameObject.GetComponent (f.FieldType));
				}
			}
		}

		// ================= activation =================

		internal static void ActivationChanged (GameObject go, bool active)
		{
			Walk (go, active, true);
		}

		static void Walk (GameObject go, bool active, bool first)
		{
			if (!first && !go.activeSelfValue) {
				return;
			}
			if (active && !go.activeInHierarchy) {
				return;
			}
			foreach (Component c in go.components.ToArray ()) {
				if (active) {
					Activate (c);
				} else {
					Deactivate (c);
				}
			}
			foreach (Transform child in go.transform.children.ToArray ()) {
				Walk (child.gameObject, active, false);
			}
		}

		/// <summary>Awake once, then OnEnable when enabled; queues Start.</summary>
		static void Activate (Component c)
		{
			if (c.destroyed || c.deferred || !c.gameObjectRef.activeInHierarchy) {
				return;
			}
			MonoBehaviour mb = c as MonoBehaviour;
			if (!c.awoken) {
				c.awoken = true;
				if (mb != null) {
					RegisterLive (mb);
					Messages.CallMessage (mb, Messages.Info (mb.GetType ()).awake);
				}
			}
			Behaviour b = c as Behaviour;
			if (b != null) {
				EnableNow (b);
			}
		}

		static void EnableNow (Behaviour b)
		{
			if (b.destroyed || !b.enabledValue || b.onEnableCalled || !b.gameObjectRef.activeInHierarchy) {
				return;
			}
			b.onEnableCalled = true;
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb != null) {
				Messages.CallMessage (mb, Messages.Info (mb.GetType ()).onEnable);
				if (!mb.started && !mb.queuedForStart && !mb.destroyed) {
					mb.queuedForStart = true;
					startQueue.Add (mb);
				}
			}
		}

		static void Deactivate (Component c)
		{
			Behaviour b = c as Behaviour;
			if (b != null && b.onEnableCalled) {
				b.onEnableCalled = false;
				if (b is MonoBehaviour) {
					Messages.CallMessage ((MonoBehaviour)b, Messages.Info (b.GetType ()).onDisable);
				}
			}
			if (c is MonoBehaviour) {
				// Deactivating the object stops the script's coroutines, as in Unity;
				// EnabledChanged, which handles disabling the script alone, leaves them running,
				// which also matches Unity.
				Coroutines.StopOwnedBy ((MonoBehaviour)c);
			}
		}

		internal static void EnabledChanged (Behaviour b)
		{
			if (b.deferred || !b.awoken || b.destroyed || !b.gameObjectRef.activeInHierarchy) {
				return;
			}
			if (b.enabledValue) {
				EnableNow (b);
			} else if (b.onEnableCalled) {
				b.onEnableCalled = false;
				if (b is MonoBehaviour) {
					Messages.CallMessage ((MonoBehaviour)b, Messages.Info (b.GetType ()).onDisable);
				}
			}
		}

		static void RegisterLive (MonoBehaviour mb)
		{
			live.Add (mb);
			Messages.TypeInfo info = Messages.Info (mb.GetType ());
			if (info.update != null) {
				mb.updateCall = (Action)info.update.CreateDelegate (typeof(Action), mb);
				updaters.Add (mb);
			}
			if (info.lateUpdate != null) {
				mb.lateUpdateCall = (Action)info.lateUpdate.CreateDelegate (typeof(Action), mb);
				lateUpdaters.Add (mb);
			}
		}

		// ================= loop =================

		static void RunStarts ()
		{
			for (int round = 0; round < 16 && startQueue.Count > 0; round++) {
				List<MonoBehaviour> batch = startQueue;
				startQueue = new List<MonoBehaviour> ();
				foreach (MonoBehaviour mb in batch) {
					mb.queuedForStart = false;
					if (mb.started || mb.destroyed || !mb.enabledValue || !mb.gameObjectRef.activeInHierarchy) {
						continue;
					}
					mb.started = true;
					Messages.CallMessage (mb, Messages.Info (mb.GetType ()).start);
				}
			}
		}

		static void RunUpdates (List<MonoBehaviour> list, bool late)
		{
			int count = list.Count;
			for (int i = 0; i < count; i++) {
				MonoBehaviour mb = list [i];
				if (mb.destroyed || !mb.started || !mb.enabledValue || !mb.gameObjectRef.activeInHierarchy) {
					continue;
				}
				try {
					if (late) {
						mb.lateUpdateCall ();
					} else {
						mb.updateCall ();
					}
				} catch (Exception e) {
					Report (e);
				}
			}
		}

		static void RaiseFrameUpdate ()
		{
			Action handlers = FrameUpdate;
			if (handlers == null) {
				return;
			}
			foreach (Action a in handlers.GetInvocationList ()) {
				try {
					a ();
				} catch (Exception e) {
					Report (e);
				}
			}
		}

		/// <summary>Sends a message with no or one argument to every active script (OnApplicationQuit).</summary>
		static void Broadcast (string message, object arg)
		{
			foreach (MonoBehaviour mb in live.ToArray ()) {
				if (!mb.destroyed && mb.gameObjectRef.activeInHierarchy) {
					Messages.CallIfPresent (mb, message, arg);
				}
			}
		}

		// ================= destroy =================

		internal static void ScheduleDestroy (Object obj, float t)
		{
			pendingDestroy.Add (new PendingDestroy { target = obj, due = Time.timeValue + t });
		}

		static void RunDestroys ()
		{
			if (pendingDestroy.Count == 0) {
				return;
			}
			List<PendingDestroy> list = pendingDestroy;
			pendingDestroy = new List<PendingDestroy> ();
			foreach (PendingDestroy p in list) {
				if (p.target.destroyed) {
					continue;
				}
				if (Time.timeValue >= p.due - 1e-6) {
					DestroyNow (p.target);
				} else {
					pendingDestroy.Add (p);
				}
			}
		}

		internal static void DestroyNow (Object obj)
		{
			if (obj.destroyed) {
				return;
			}
			GameObject go = obj as GameObject;
			if (go == null && obj is Transform) {
				go = ((Transform)obj).gameObject;
			}
			if (go != null) {
				DestroyGameObject (go);
			} else if (obj is Component) {
				DestroyComponent ((Component)obj);
			} else {
				obj.destroyed = true;
			}
		}

		static void DestroyGameObject (GameObject go)
		{
			if (go.activeInHierarchy) {
				Walk (go, false, true);
			}
			List<GameObject> subtree = new List<GameObject> (go.transform.SelfAndDescendants ());
			foreach (GameObject g in subtree) {
				foreach (Component c in g.components.ToArray ()) {
					if (c is MonoBehaviour && c.awoken && !c.destroyed) {
						Messages.CallMessage ((MonoBehaviour)c, Messages.Info (c.GetType ()).onDestroy);
					}
				}
			}
			Transform t = go.transform;
			if (t.parentRef != null) {
				t.parentRef.children.Remove (t);
			} else {
				roots.Remove (go);
			}
			foreach (GameObject g in subtree) {
				g.destroyed = true;
				foreach (Component c in g.components) {
					c.destroyed = true;
				}
				List<GameObject> list;
				if (byName.TryGetValue (g.name, out list)) {
					list.Remove (g);
				}
			}
			destroyedSinceCompact += subtree.Count;
			hierarchyVersion++;
		}

		static void DestroyComponent (Component c)
		{
			Behaviour b = c as Behaviour;
			if (b != null && b.onEnableCalled) {
				b.onEnableCalled = false;
				if (b is MonoBehaviour) {
					Messages.CallMessage ((MonoBehaviour)b, Messages.Info (b.GetType ()).onDisable);
				}
			}
			if (c is MonoBehaviour && c.awoken) {
				Messages.CallMessage ((MonoBehaviour)c, Messages.Info (c.GetType ()).onDestroy);
			}
			c.gameObjectRef.components.Remove (c);
			c.destroyed = true;
		}

		static void Compact ()
		{
			if (destroyedSinceCompact < 200) {
				return;
			}
			destroyedSinceCompact = 0;
			allObjects.RemoveAll (g => g.destroyed);
			updaters.RemoveAll (m => m.destroyed);
			lateUpdaters.RemoveAll (m => m.destroyed);
			live.RemoveAll (m => m.destroyed);
			Physics.Compact ();
		}

		// ================= find =================

		internal static GameObject Find (string name, bool create)
		{
			if (string.IsNullOrEmpty (name)) {
				return null;
			}
			bool anchored = name [0] == '/';
			List<string> parts = new List<string> ();
			foreach (string p in name.Split ('/')) {
				if (p.Length > 0) {
					parts.Add (p);
				}
			}
			if (parts.Count == 0) {
				return null;
			}
			List<GameObject> list;
			GameObject inactive = null;
			if (byName.TryGetValue (parts [parts.Count - 1], out list)) {
				foreach (GameObject go in list) {
					if (go.destroyed || !PathMatches (go, parts, anchored) || !go.inScene) {
						continue;
					}
					if (go.activeInHierarchy) {
						return go;
					}
					if (inactive == null) {
						inactive = go;
					}
				}
			}
			if (inactive != null) {
				// With create set, an inactive match gives null, as Unity's GameObject.Find skips
				// inactive objects; with create unset (Lookup) the inactive object is returned
				// instead.
				return create ? null : inactive;
			}
			if (!create) {
				return null;
			}
			// With create set and no match, the object is made, where Unity's GameObject.Find
			// would give null: the rest of the path is built under the first scene object named by
			// its first part (an active one preferred, a root only when the path starts with a
			// slash) or under a new root. Example: "Menu/Play" with a "Menu" object that has no
			// "Play" child gives a new "Play" child under that "Menu".
			GameObject start = null;
			if (parts.Count > 1 && byName.TryGetValue (parts [0], out list)) {
				foreach (GameObject go in list) {
					if (go.destroyed || !go.inScene || (anchored && go.transform.parentRef != null)) {
						continue;
					}
					if (start == null || (go.activeInHierarchy && !start.activeInHierarchy)) {
						start = go;
					}
				}
			}
			if (start == null) {
				start = new GameObject (parts [0]);
			}
			return start.transform.FindPath (string.Join ("/", parts.GetRange (1, parts.Count - 1)), true).gameObject;
		}

		static bool PathMatches (GameObject go, List<string> parts, bool anchored)
		{
			Transform t = go.transform;
			for (int i = parts.Count - 1; i >= 0; i--) {
				if (t == null || t.gameObjectRef.name != parts [i]) {
					return false;
				}
				t = t.parentRef;
			}
			return !anchored || t == null;
		}

		internal static GameObject[] FindWithTag (string tag)
		{
			List<GameObject> found = new List<GameObject> ();
			foreach (GameObject go in allObjects) {
				// Any tag string is accepted: a tag no object carries, defined or not, gives an
				// empty array here, while Unity's FindGameObjectsWithTag throws for a tag that is
				// not defined.
				if (!go.destroyed && go.tag == tag && go.activeInHierarchy) {
					found.Add (go);
				}
			}
			return found.ToArray ();
		}

		// ================= messages =================

		/// <summary>Unity's SendMessage: every script on an active object with a method of that name
		/// (public or not) is called; returns whether one was.</summary>
		internal static bool SendMessage (GameObject go, string methodName, object value, SendMessageOptions options)
		{
			if (go.destroyed) {
				throw new MissingReferenceException ("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
			}
			bool received = false;
			if (go.activeInHierarchy) {
				foreach (Component c in go.components.ToArray ()) {
					if (c is MonoBehaviour && !c.destroyed) {
						received |= Messages.CallIfPresent ((MonoBehaviour)c, methodName, value);
					}
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				NoReceiver (methodName);
			}
			return received;
		}

		internal static void NoReceiver (string methodName)
		{
			// Unity logs this as an error; here it is one plain line on standard output.
			Console.WriteLine ("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>OnTriggerEnter/Stay/Exit(other) to every script on the object, enabled or not.</summary>
		internal static void SendTrigger (GameObject go, string message, Collider other)
		{
			foreach (Component c in go.components.ToArray ()) {
				if (c is MonoBehaviour && !c.destroyed) {
					Messages.CallIfPresent ((MonoBehaviour)c, message, other);
				}
			}
		}

		internal static void Deferred (Component c)
		{
			c.deferred = true;
			pendingAwake.Add (c);
		}

		internal static void ActivateClone (GameObject root)
		{
			foreach (GameObject g in root.transform.SelfAndDescendants ()) {
				foreach (Component c in g.components.ToArray ()) {
					if (building > 0) {
						Deferred (c);
					} else {
						Activate (c);
					}
				}
			}
		}
	}
}
