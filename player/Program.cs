using System;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The start: builds the boot scene, then runs the commands read from standard input, one a line,
/// until the input ends, "quit" is read or the game quits.
/// </summary>
public static class Program
{
	public static void Main (string[] args)
	{
		Scenes.Register ();
		EngineHost.Boot ("Engine");
		string line;
		while (!EngineHost.QuitRequested && (line = Console.ReadLine ()) != null) {
			if (!Commands.Execute (line)) {
				break;
			}
		}
		Console.Out.Flush ();
	}
}

/// <summary>
/// One command line: send, key, swipe, wait, show, prefs, quit. Output goes to Console.Out.
/// </summary>
public static class Commands
{
	/// <summary>Runs one command line; false when the run should end (quit).</summary>
	public static bool Execute (string line)
	{
		if (line == null) {
			return false;
		}
		string text = line.Trim ();
		if (text.Length == 0 || text.StartsWith ("#")) {
			return true;
		}
		Console.WriteLine ("> " + text);
		string[] words = text.Split (new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		string rest = text.Substring (words [0].Length).Trim ();
		switch (words [0]) {
		case "send":
			Send (words);
			break;
		case "key":
			Key (rest);
			break;
		case "wait":
			Wait (rest);
			break;
		case "swipe":
			Swipe (words);
			break;
		case "show":
			Show (rest);
			break;
		case "prefs":
			Prefs (rest);
			break;
		case "quit":
			return false;
		default:
			Console.WriteLine ("Unknown command: " + words [0] + " (send, key, swipe, wait, show, prefs, quit)");
			break;
		}
		return !EngineHost.QuitRequested;
	}

	/// <summary>
	/// send &lt;object path&gt; &lt;Method&gt; [&lt;argument object path&gt;]: what a button's UIButtonMessage
	/// (or an animation event) does. Names hold spaces, so the object path is the shortest leading
	/// run of words that names an object; the next word is the method, the rest the argument path.
	/// </summary>
	static void Send (string[] words)
	{
		GameObject target = null;
		int next = 1;
		for (int n = 1; n < words.Length - 1; n++) {
			target = EngineHost.Lookup (string.Join (" ", words, 1, n));
			if (target != null) {
				next = n + 1;
				break;
			}
		}
		if (target == null) {
			Console.WriteLine ("send: no object found in \"" + string.Join (" ", words, 1, Math.Max (0, words.Length - 1)) + "\"");
			return;
		}
		string method = words [next];
		GameObject argument = null;
		if (next + 1 < words.Length) {
			string argumentPath = string.Join (" ", words, next + 1, words.Length - next - 1);
			argument = EngineHost.Lookup (argumentPath);
			if (argument == null) {
				Console.WriteLine ("send: argument object not found: " + argumentPath);
				return;
			}
		}
		try {
			target.SendMessage (method, argument, SendMessageOptions.RequireReceiver);
		} catch (Exception e) {
			EngineHost.Report (e);
		}
		EngineHost.Frame ();
	}

	/// <summary>key &lt;KeyCode&gt;: down for the next frame only, then that frame.</summary>
	static void Key (string name)
	{
		KeyCode key;
		if (!Enum.TryParse (name, true, out key)) {
			Console.WriteLine ("key: unknown KeyCode " + name);
			return;
		}
		EngineHost.PressKey (key);
		EngineHost.Frame ();
	}

	/// <summary>swipe &lt;x1&gt; &lt;y1&gt; &lt;x2&gt; &lt;y2&gt;: a finger down at the first screen point, moved to
	/// the second and lifted, one frame each.</summary>
	static void Swipe (string[] words)
	{
		float[] p = new float[4];
		for (int i = 0; i < 4; i++) {
			if (words.Length != 5 || !float.TryParse (words [i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out p [i])) {
				Console.WriteLine ("swipe: needs four numbers: x1 y1 x2 y2");
				return;
			}
		}
		EngineHost.SetMouse (new Vector3 (p [0], p [1], 0), true);
		EngineHost.Frame ();
		EngineHost.SetMouse (new Vector3 (p [2], p [3], 0), true);
		EngineHost.Frame ();
		EngineHost.SetMouse (new Vector3 (p [2], p [3], 0), false);
		EngineHost.Frame ();
	}

	/// <summary>wait &lt;seconds&gt;: frames for that much unscaled time.</summary>
	static void Wait (string value)
	{
		float seconds;
		if (!float.TryParse (value, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) || seconds < 0f) {
			Console.WriteLine ("wait: not a number of seconds: " + value);
			return;
		}
		EngineHost.Wait (seconds);
	}

	/// <summary>show &lt;object path&gt;: the object and its active children, indented.</summary>
	static void Show (string path)
	{
		GameObject go = EngineHost.Lookup (path);
		if (go == null) {
			Console.WriteLine ("show: no object " + path);
			return;
		}
		ShowObject (go, 0);
	}

	static void ShowObject (GameObject go, int depth)
	{
		StringBuilder line = new StringBuilder ();
		line.Append (' ', depth * 2);
		line.Append (go.name);
		line.Append (go.activeSelf ? " (active)" : " (inactive)");
		UILabel label = Existing<UILabel> (go);
		if (label != null) {
			line.Append (" text=\"").Append ((label.text ?? "").Replace ("\n", "\\n")).Append ('"');
		}
		UI2DSprite sprite = Existing<UI2DSprite> (go);
		if (sprite != null && sprite.sprite2D != null) {
			line.Append (" sprite=").Append (sprite.sprite2D.name);
		}
		SpriteRenderer spriteRenderer = Existing<SpriteRenderer> (go);
		if (spriteRenderer != null && spriteRenderer.sprite != null) {
			line.Append (" sprite=").Append (spriteRenderer.sprite.name);
		}
		UITexture texture = Existing<UITexture> (go);
		if (texture != null && texture.mainTexture != null) {
			line.Append (" texture=").Append (texture.mainTexture.name);
		}
		Vector3 p = go.transform.localPosition;
		line.Append (" at (").Append (Number (p.x)).Append (", ").Append (Number (p.y)).Append (", ").Append (Number (p.z)).Append (')');
		Console.WriteLine (line.ToString ());
		Transform t = go.transform;
		for (int i = 0; i < t.childCount; i++) {
			GameObject child = t.GetChild (i).gameObject;
			if (child.activeSelf) {
				ShowObject (child, depth + 1);
			}
		}
	}

	/// <summary>The component of type T the object holds, without adding one (GetComponent would).</summary>
	static T Existing<T> (GameObject go) where T : Component
	{
		T[] found = go.GetComponents<T> ();
		return found.Length > 0 ? found [0] : null;
	}

	static string Number (float v)
	{
		return Math.Round (v, 2).ToString (CultureInfo.InvariantCulture);
	}

	/// <summary>prefs &lt;key&gt;: the stored value, read as an int, else as a string.</summary>
	static void Prefs (string key)
	{
		if (!PlayerPrefs.HasKey (key)) {
			Console.WriteLine (key + " = (none)");
			return;
		}
		const int Missing = int.MinValue;
		int number = PlayerPrefs.GetInt (key, Missing);
		if (number != Missing) {
			Console.WriteLine (key + " = " + number);
			return;
		}
		float real = PlayerPrefs.GetFloat (key, float.NaN);
		if (!float.IsNaN (real)) {
			Console.WriteLine (key + " = " + real.ToString (CultureInfo.InvariantCulture));
			return;
		}
		Console.WriteLine (key + " = " + PlayerPrefs.GetString (key, ""));
	}
}
