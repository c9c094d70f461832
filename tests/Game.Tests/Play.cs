using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// One run of the game as the player joins it: a fresh PlayerPrefs file with the given values, the
/// player's scenes booted from "Engine", and the player's commands. What the game prints is kept.
/// </summary>
public sealed class Play : IDisposable
{
	static bool registered;
	static Dictionary<FieldInfo, object> firstStatics;
	readonly TextWriter console = Console.Out;
	readonly string prefsFile = Path.GetTempFileName ();
	public readonly StringWriter Output = new StringWriter ();

	public Play (params (string key, object value)[] prefs)
	{
		Console.SetOut (Output);
		Start (prefs);
	}

	/// <summary>The PlayerPrefs file holds just these values, and the game boots.</summary>
	void Start ((string key, object value)[] prefs)
	{
		EngineHost.UsePrefsFile (prefsFile);
		PlayerPrefs.DeleteAll ();
		foreach (var (key, value) in prefs) {
			if (value is int i) {
				PlayerPrefs.SetInt (key, i);
			} else {
				PlayerPrefs.SetString (key, value.ToString ());
			}
		}
		if (!registered) {
			Scenes.Register ();
			registered = true;
		}
		RestoreStatics ();
		EngineHost.Boot ("Engine");
	}

	/// <summary>A returning player whose last visit was today: boot goes straight to HomePlay.</summary>
	public static Play Home (params (string key, object value)[] prefs)
	{
		Play play = new Play (Today (prefs));
		play.Run ("wait 6");
		return play;
	}

	/// <summary>
	/// A new install of a returning player (see Home): the PlayerPrefs file, at the same path, holds
	/// just these values, and the data folder beside it stays.
	/// </summary>
	public void Reinstall (params (string key, object value)[] prefs)
	{
		Start (Today (prefs));
		Run ("wait 6");
	}

	static (string key, object value)[] Today ((string key, object value)[] prefs)
	{
		var all = new (string, object)[prefs.Length + 2];
		all [0] = ("CurrentDate", DateTime.Now.ToBinary ().ToString ());
		all [1] = ("PrivacyPolicyOnce", 1);
		prefs.CopyTo (all, 2);
		return all;
	}

	/// <summary>The flags of a player past every tutorial: the first day, refill, recipe book, shop and free stock.</summary>
	public static readonly (string key, object value)[] TutorialsDone = {
		("level_tutorial_value", 1), ("second_level_tutorial_value", 1), ("third_level_tutorial_value", 1),
		("fourth_level_tutorial_value", 1), ("fifth_level_tutorial_value", 1)
	};

	/// <summary>A returning player (see Home) past every tutorial, with these prefs besides.</summary>
	public static Play Returning (params (string key, object value)[] prefs)
	{
		return Home (TutorialsDone.Concat (prefs).ToArray ());
	}

	/// <summary>
	/// The scripts' static numbers, flags and texts as a new process starts with them: taken at the
	/// first run, put back at every later one.
	/// </summary>
	static void RestoreStatics ()
	{
		if (firstStatics != null) {
			foreach (var pair in firstStatics) {
				pair.Key.SetValue (null, pair.Value);
			}
			return;
		}
		firstStatics = new Dictionary<FieldInfo, object> ();
		foreach (Type type in typeof (HomeScript).Assembly.GetTypes ()) {
			if (type.Namespace != null || !typeof (MonoBehaviour).IsAssignableFrom (type)) {
				continue;
			}
			foreach (FieldInfo field in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
				if (!field.IsLiteral && !field.IsInitOnly && (field.FieldType.IsPrimitive || field.FieldType == typeof (string))) {
					firstStatics [field] = field.GetValue (null);
				}
			}
		}
	}

	/// <summary>A LevelArray value with the first n days unlocked.</summary>
	public static string Days (int n)
	{
		return string.Join (",", Enumerable.Range (0, 66).Select (i => i < n ? "1" : "0"));
	}

	/// <summary>A StarsObtained value starting with these stars, the other days 0.</summary>
	public static string Stars (params int[] first)
	{
		return string.Join (",", Enumerable.Range (0, 66).Select (i => i < first.Length ? first [i] : 0));
	}

	public void Run (params string[] lines)
	{
		foreach (string line in lines) {
			Commands.Execute (line);
		}
	}

	public int Int (string key)
	{
		return PlayerPrefs.GetInt (key);
	}

	public GameObject Find (string path)
	{
		GameObject go = EngineHost.Lookup (path);
		Assert.NotNull (go);
		return go;
	}

	public string Label (string path)
	{
		return Find (path).GetComponent<UILabel> ().text;
	}

	/// <summary>The name of the sprite the object at that path shows.</summary>
	public string Sprite (string path)
	{
		return Find (path).GetComponent<UI2DSprite> ().sprite2D.name;
	}

	/// <summary>The texts of the toasts now on screen.</summary>
	public string[] Toasts ()
	{
		Transform dialog = Find ("UI Root/Panel_Dialog").transform;
		return Enumerable.Range (0, dialog.childCount).Select (i => dialog.GetChild (i).Find ("Label"))
			.Where (label => label != null).Select (label => label.GetComponent<UILabel> ().text).ToArray ();
	}

	/// <summary>An array pref as the game saved it.</summary>
	public int[] Saved (string key)
	{
		return PlayerPrefsX.GetIntArray (key);
	}

	/// <summary>No script threw while the game ran.</summary>
	public void AssertNoException ()
	{
		Assert.True (EngineHost.Exceptions.Count == 0, string.Join ("\n", EngineHost.Exceptions));
	}

	public void Dispose ()
	{
		Console.SetOut (console);
		File.Delete (prefsFile);
		if (Directory.Exists (prefsFile + ".data")) {
			Directory.Delete (prefsFile + ".data", true);
		}
	}
}
