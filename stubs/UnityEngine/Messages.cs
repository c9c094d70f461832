// Stand-in for the Unity engine (UnityEngine): messages by name through reflection, and Instantiate's deep clone.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	/// <summary>Finds and calls script methods by name (public or not, inherited too), with cached lookups.</summary>
	internal static class Messages
	{
		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal sealed class TypeInfo
		{
			public MethodInfo awake, onEnable, start, update, lateUpdate, onDisable, onDestroy;
		}

		static readonly Dictionary<Type, TypeInfo> infos = new Dictionary<Type, TypeInfo> ();
		static readonly Dictionary<(Type, string), MethodInfo[]> candidates = new Dictionary<(Type, string), MethodInfo[]> ();

		internal static TypeInfo Info (Type type)
		{
			TypeInfo info;
			if (!infos.TryGetValue (type, out info)) {
				info = new TypeInfo ();
				info.awake = Parameterless (type, "Awake");
				info.onEnable = Parameterless (type, "OnEnable");
				info.start = Parameterless (type, "Start");
				info.update = Parameterless (type, "Update");
				info.lateUpdate = Parameterless (type, "LateUpdate");
				info.onDisable = Parameterless (type, "OnDisable");
				info.onDestroy = Parameterless (type, "OnDestroy");
				if (info.update != null && info.update.ReturnType != typeof(void)) {
					info.update = null;
				}
				if (info.lateUpdate != null && info.lateUpdate.ReturnType != typeof(void)) {
					info.lateUpdate = null;
				}
				infos [type] = info;
			}
			return info;
		}

		static MethodInfo Parameterless (Type type, string name)
		{
			foreach (MethodInfo m in Candidates (type, name)) {
				if (m.GetParameters ().Length == 0) {
					return m;
				}
			}
			return null;
		}

		/// <summary>Methods with that name and at most one parameter, the most derived first.</summary>
		internal static MethodInfo[] Candidates (Type type, string name)
		{
			MethodInfo[] found;
			if (candidates.TryGetValue ((type, name), out found)) {
				return found;
			}
			List<MethodInfo> list = new List<MethodInfo> ();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods (Declared)) {
					if (m.Name != name || m.IsGenericMethodDefinition) {
						continue;
					}
					ParameterInfo[] ps = m.GetParameters ();
					if (ps.Length > 1) {
						continue;
					}
					bool hidden = false;
					foreach (MethodInfo other in list) {
						ParameterInfo[] ops = other.GetParameters ();
						if (ops.Length == ps.Length && (ps.Length == 0 || ops [0].ParameterType == ps [0].ParameterType)) {
							hidden = true;
							break;
						}
					}
					if (!hidden) {
						list.Add (m);
					}
				}
			}
			found = list.ToArray ();
			candidates [(type, name)] = found;
			return found;
		}

		/// <summary>Calls a Unity message found by Info; an IEnumerator result runs as a coroutine.</summary>
		internal static void CallMessage (MonoBehaviour mb, MethodInfo m)
		{
			if (m == null) {
				return;
			}
			Invoke (mb, m, null);
		}

		static void Invoke (MonoBehaviour mb, MethodInfo m, object[] args)
		{
			object result;
			try {
				result = m.Invoke (mb, args);
			} catch (TargetInvocationException e) {
				EngineHost.Report (e.InnerException ?? e);
				return;
			} catch (Exception e) {
				EngineHost.Report (e);
				return;
			}
			IEnumerator routine = result as IEnumerator;
			if (routine != null) {
				Coroutines.Start (mb, routine, m.Name);
			}
		}

		/// <summary>Calls the method of that name with the value (or none); false when the script has none.</summary>
		internal static bool CallIfPresent (MonoBehaviour mb, string name, object value)
		{
			MethodInfo[] cands = Candidates (mb.GetType (), name);
			if (cands.Length == 0) {
				return false;
			}
			MethodInfo chosen;
			object[] args;
			if (!Choose (cands, value, out chosen, out args)) {
				Console.WriteLine ("Failed to call function " + name + " of class " + mb.GetType ().Name + ": the argument does not fit");
				return true;
			}
			Invoke (mb, chosen, args);
			return true;
		}

		internal static void Call (MonoBehaviour mb, string name, object value)
		{
			if (!CallIfPresent (mb, name, value)) {
				Console.WriteLine ("Trying to Invoke method: " + mb.GetType ().Name + "." + name + " couldn't be called.");
			}
		}

		static bool Choose (MethodInfo[] cands, object value, out MethodInfo chosen, out object[] args)
		{
			chosen = null;
			args = null;
			if (value == EngineHost.NoArgument) {
				foreach (MethodInfo m in cands) {
					if (m.GetParameters ().Length == 0) {
						chosen = m;
						return true;
					}
				}
				foreach (MethodInfo m in cands) {
					Type pt = m.GetParameters () [0].ParameterType;
					chosen = m;
					args = new[] { pt.IsValueType ? Activator.CreateInstance (pt) : null };
					return true;
				}
				return false;
			}
			foreach (MethodInfo m in cands) {
				ParameterInfo[] ps = m.GetParameters ();
				if (ps.Length == 1 && Fits (value, ps [0].ParameterType)) {
					chosen = m;
					args = new[] { value };
					return true;
				}
			}
			foreach (MethodInfo m in cands) {
				ParameterInfo[] ps = m.GetParameters ();
				object converted;
				if (ps.Length == 1 && TryConvert (value, ps [0].ParameterType, out converted)) {
					chosen = m;
					args = new[] { converted };
					return true;
				}
			}
			foreach (MethodInfo m in cands) {
				if (m.GetParameters ().Length == 0) {
					chosen = m;
					return true;
				}
			}
			return false;
		}

		static bool Fits (object value, Type pt)
		{
			if (value == null) {
				return !pt.IsValueType || Nullable.GetUnderlyingType (pt) != null;
			}
			return pt.IsInstanceOfType (value);
		}

		/// <summary>IConvertible values convert to the parameter type (iTween sends a float to an int parameter).</summary>
		static bool TryConvert (object value, Type pt, out object converted)
		{
			converted = null;
			if (!(value is IConvertible) || !(pt.IsPrimitive || pt.IsEnum || pt == typeof(string) || pt == typeof(decimal))) {
				return false;
			}
			try {
				if (pt.IsEnum) {
					converted = Enum.ToObject (pt, System.Convert.ToInt64 (value, System.Globalization.CultureInfo.InvariantCulture));
				} else {
					// IConvertible: a float to an int rounds to the nearest (half to even)
					converted = System.Convert.ChangeType (value, pt, System.Globalization.CultureInfo.InvariantCulture);
				}
				return true;
			} catch (Exception) {
				return false;
			}
		}

		internal static object Convert (object value, Type pt)
		{
			if (value == EngineHost.NoArgument) {
				return pt.IsValueType ? Activator.CreateInstance (pt) : null;
			}
			if (Fits (value, pt)) {
				return value;
			}
			object converted;
			if (TryConvert (value, pt, out converted)) {
				return converted;
			}
			return value;
		}

		/// <summary>An IEnumerator method of that name taking the value (or nothing).</summary>
		internal static MethodInfo FindCoroutine (Type type, string name, object value)
		{
			MethodInfo fallback = null;
			foreach (MethodInfo m in Candidates (type, name)) {
				if (!typeof(IEnumerator).IsAssignableFrom (m.ReturnType)) {
					continue;
				}
				int n = m.GetParameters ().Length;
				if ((value == EngineHost.NoArgument) == (n == 0)) {
					return m;
				}
				if (fallback == null) {
					fallback = m;
				}
			}
			return fallback;
		}

		static readonly Dictionary<Type, FieldInfo[]> fillable = new Dictionary<Type, FieldInfo[]> ();

		/// <summary>Public GameObject/Transform/stand-in component fields of a game script (not of its stand-in bases).</summary>
		internal static FieldInfo[] FillableFields (Type type)
		{
			FieldInfo[] found;
			if (fillable.TryGetValue (type, out found)) {
				return found;
			}
			List<Type> chain = new List<Type> ();
			for (Type t = type; t != null && !EngineHost.IsStandIn (t) && t != typeof(object); t = t.BaseType) {
				chain.Insert (0, t);
			}
			List<FieldInfo> list = new List<FieldInfo> ();
			foreach (Type t in chain) {
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
					if (f.IsInitOnly) {
						continue;
					}
					if (f.FieldType == typeof(GameObject) || f.FieldType == typeof(Transform) || EngineHost.IsAutoAdded (f.FieldType)) {
						list.Add (f);
					}
				}
			}
			found = list.ToArray ();
			fillable [type] = found;
			return found;
		}
	}

	/// <summary>Instantiate: clones a hierarchy and its components as Unity's serialisation does.</summary>
	internal static class Cloner
	{
		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static Object Instantiate (Object original, Vector3 position, Quaternion rotation, bool place)
		{
			if (original == null) {
				throw new ArgumentException ("The Object you want to instantiate is null.");
			}
			GameObject source = original as GameObject;
			if (source == null && original is Component) {
				source = ((Component)original).gameObject;
			}
			// An Object that is neither a GameObject nor a Component comes back as the same
			// instance in this stub, whereas Unity's Instantiate returns a new copy of any Object,
			// assets included.
			if (source == null) {
				return original;
			}
			Dictionary<object, object> map = new Dictionary<object, object> (ReferenceEqualityComparer.Instance);
			List<Component> pairs = new List<Component> ();
			GameObject clone = CloneTree (source, null, map, pairs);
			clone.name = source.name + "(Clone)";
			if (place) {
				clone.transform.localPosition = position;
				clone.transform.localRotation = rotation;
			} else {
				clone.transform.localPosition = source.transform.position;
				clone.transform.localRotation = source.transform.rotation;
			}
			Dictionary<object, object> deep = new Dictionary<object, object> (ReferenceEqualityComparer.Instance);
			foreach (Component c in pairs) {
				CopyFields (c, (Component)map [c], map, deep);
			}
			EngineHost.ActivateClone (clone);
			object result;
			return map.TryGetValue (original, out result) ? (Object)result : clone;
		}

		static GameObject CloneTree (GameObject source, GameObject parent, Dictionary<object, object> map, List<Component> pairs)
		{
			GameObject g = new GameObject (source.name);
			g.tag = source.tag;
			g.layer = source.layer;
			g.activeSelfValue = source.activeSelfValue;
			map [source] = g;
			map [source.transform] = g.transform;
			if (parent != null) {
				g.transform.Attach (parent.transform);
			}
			g.transform.localPosition = source.transform.localPosition;
			g.transform.localRotation = source.transform.localRotation;
			g.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (c is Transform || c.destroyed) {
					continue;
				}
				Component n = (Component)Activator.CreateInstance (c.GetType (), true);
				n.gameObjectRef = g;
				g.components.Add (n);
				if (n is Collider) {
					Physics.Register ((Collider)n);
				}
				if (c is Behaviour) {
					((Behaviour)n).enabledValue = ((Behaviour)c).enabledValue;
				}
				map [c] = n;
				pairs.Add (c);
			}
			foreach (Transform child in source.transform.children.ToArray ()) {
				if (!child.destroyed) {
					CloneTree (child.gameObject, g, map, pairs);
				}
			}
			EngineHost.hierarchyVersion++;
			return g;
		}

		static readonly Dictionary<Type, FieldInfo[]> copied = new Dictionary<Type, FieldInfo[]> ();

		/// <summary>The fields Instantiate copies: every field of a stand-in class; for a game script the
		/// public or [SerializeField] ones of a serialisable type. Delegates and [NonSerialized] are skipped.</summary>
		static FieldInfo[] CopiedFields (Type type)
		{
			FieldInfo[] found;
			if (copied.TryGetValue (type, out found)) {
				return found;
			}
			List<FieldInfo> list = new List<FieldInfo> ();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType) {
				bool standIn = EngineHost.IsStandIn (t);
				foreach (FieldInfo f in t.GetFields (Declared)) {
					if (f.IsDefined (typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom (f.FieldType)) {
						continue;
					}
					if (!standIn && (f.IsInitOnly || !(f.IsPublic || f.IsDefined (typeof(SerializeField), false)) || !Serialisable (f.FieldType))) {
						continue;
					}
					list.Add (f);
				}
			}
			found = list.ToArray ();
			copied [type] = found;
			return found;
		}

		static bool Serialisable (Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom (t)) {
				return true;
			}
			if (t.IsArray) {
				return t.GetArrayRank () == 1 && Serialisable (t.GetElementType ());
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition () == typeof(List<>)) {
				return Serialisable (t.GetGenericArguments () [0]);
			}
			if (t.IsValueType) {
				return t.Namespace == "UnityEngine" || t.IsDefined (typeof(SerializableAttribute), false);
			}
			return DeepCopied (t);
		}

		static bool DeepCopied (Type t)
		{
			if (!t.IsClass || t.IsAbstract || typeof(Object).IsAssignableFrom (t) || !t.IsDefined (typeof(SerializableAttribute), false)) {
				return false;
			}
			// the runtime's own [Serializable] classes (Dictionary, ...) are not Unity-serialisable
			string assembly = t.Assembly.GetName ().Name;
			return !(assembly.StartsWith ("System", StringComparison.Ordinal) || assembly == "mscorlib" || assembly == "netstandard");
		}

		static void CopyFields (Component source, Component target, Dictionary<object, object> map, Dictionary<object, object> deep)
		{
			foreach (FieldInfo f in CopiedFields (source.GetType ())) {
				f.SetValue (target, CopyValue (f.GetValue (source), map, deep));
			}
		}

		static object CopyValue (object v, Dictionary<object, object> map, Dictionary<object, object> deep)
		{
			// A null stays null in this stub, whereas Unity's serialisation gives a null field of
			// a plain [Serializable] class type a new default instance in the clone.
			if (v == null) {
				return null;
			}
			if (v is Object) {
				object mapped;
				return map.TryGetValue (v, out mapped) ? mapped : v;
			}
			Type t = v.GetType ();
			if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType) {
				return v;
			}
			object done;
			// An object reached twice through fields maps to one shared copy here, whereas Unity's
			// serialisation without SerializeReference gives each field its own separate copy, so
			// sharing between fields is not kept.
			if (deep.TryGetValue (v, out done)) {
				return done;
			}
			if (v is Array) {
				Array a = (Array)v;
				if (a.Rank != 1) {
					return v;
				}
				Array n = Array.CreateInstance (t.GetElementType (), a.Length);
				deep [v] = n;
				for (int i = 0; i < a.Length; i++) {
					n.SetValue (CopyValue (a.GetValue (i), map, deep), i);
				}
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition () == typeof(List<>)) {
				IList n = (IList)Activator.CreateInstance (t);
				deep [v] = n;
				foreach (object item in (IList)v) {
					n.Add (CopyValue (item, map, deep));
				}
				return n;
			}
			if (DeepCopied (t)) {
				object n = RuntimeHelpers.GetUninitializedObject (t);
				deep [v] = n;
				for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType) {
					foreach (FieldInfo f in bt.GetFields (Declared)) {
						if (f.IsDefined (typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom (f.FieldType)) {
							continue;
						}
						f.SetValue (n, CopyValue (f.GetValue (v), map, deep));
					}
				}
				return n;
			}
			return v;
		}
	}
}
