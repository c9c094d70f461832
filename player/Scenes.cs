using System;
using UnityEngine;

/// <summary>
/// The scenes of the game, built as the Unity scene files would hold them: the root objects, the
/// game scripts on them, the arrays and prefabs the scripts index, and blank placeholder art.
/// One build method per scene, in Scenes.*.cs.
/// </summary>
public static partial class Scenes
{
	public static void Register ()
	{
		EngineHost.RegisterScene ("Engine", BuildEngine);
		EngineHost.RegisterScene ("HomePlay", BuildHomePlay);
		EngineHost.RegisterScene ("GamePlay", () => BuildGamePlay (1));
		EngineHost.RegisterScene ("GamePlay2", () => BuildGamePlay (2));
	}

	/// <summary>A new object under parent (a scene root when parent is null).</summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject (name);
		if (parent != null) {
			go.transform.SetParent (parent.transform, false);
		}
		go.SetActive (active);
		return go;
	}

	/// <summary>The object at path under parent, made on first use.</summary>
	static GameObject At (GameObject parent, string path)
	{
		return parent.transform.FindChild (path).gameObject;
	}

	/// <summary>An array of n items, item i made by make(i).</summary>
	static T[] Many<T> (int n, Func<int, T> make)
	{
		T[] items = new T[n];
		for (int i = 0; i < n; i++) {
			items [i] = make (i);
		}
		return items;
	}
}
