// Stand-in for the Unity engine (UnityEngine): Application, Time, Input, PlayerPrefs, Screen and Debug.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Application
	{
		internal static string currentLevel = "";

		/// <summary>The scene registered under that name replaces the current one after this frame.</summary>
		public static void LoadLevel (string name)
		{
			EngineHost.RequestLoad (name);
		}

		public static string loadedLevelName {
			get { return currentLevel; }
		}

		/// <summary>Sets EngineHost.QuitRequested; OnApplicationQuit follows at the end of the frame
		/// (at once when called between frames) and PlayerPrefs are written.</summary>
		public static void Quit ()
		{
			// Unlike Unity, where the player then closes, the process keeps running here; a host
			// loop such as EngineHost.Wait checks QuitRequested and stops on its own.
			EngineHost.RequestQuit ();
		}

		public static void OpenURL (string url)
		{
			// Unity opens the address in the system browser; this stub only prints it to standard
			// output.
			Console.WriteLine ("OpenURL: " + url);
		}

		public static bool isEditor {
			// Always false here, while Unity reports true when the game runs inside the editor.
			get { return false; }
		}

		/// <summary>A writable folder of the PlayerPrefs file's own: its path + ".data", made on first use.</summary>
		public static string persistentDataPath {
			get {
				// Unity gives a fixed per-platform folder; here the folder sits beside the prefs
				// file, so switching the PlayerPrefs file with UsePrefsFile also moves this path.
				string dataPath = Path.GetFullPath (PlayerPrefs.FilePath + ".data");
				Directory.CreateDirectory (dataPath);
				return dataPath;
			}
		}
	}

	/// <summary>The engine clock: a fixed step per frame (EngineHost.FrameStep), never the wall clock.</summary>
	public static class Time
	{
		internal static double timeValue;
		static double unscaledValue;
		static float delta, unscaledDelta;
		static float scale = 1f;
		static int frame;

		internal static void Reset ()
		{
			timeValue = 0.0;
			unscaledValue = 0.0;
			scale = 1f;
			frame = 0;
			unscaledDelta = EngineHost.FrameStep;
			delta = unscaledDelta;
		}

		internal static void BeginFrame ()
		{
			frame++;
			unscaledDelta = EngineHost.FrameStep;
			delta = unscaledDelta * scale;
			timeValue += delta;
			unscaledValue += unscaledDelta;
		}

		public static float deltaTime {
			get { return delta; }
		}

		public static float unscaledDeltaTime {
			get { return unscaledDelta; }
		}

		/// <summary>Unscaled engine seconds since Boot (the fixed step, not the wall clock).</summary>
		public static float realtimeSinceStartup {
			get { return (float)unscaledValue; }
		}

		/// <summary>0 stops scaled time, WaitForSeconds and Invoke; takes effect from the next frame.</summary>
		public static float timeScale {
			get { return scale; }
			set { scale = value < 0f ? 0f : value; }
		}

		public static int frameCount {
			get { return frame; }
		}
	}

	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Return = 13,
		Escape = 27,
		Space = 32,
		Alpha0 = 48,
		Alpha1 = 49,
		Alpha2 = 50,
		Alpha3 = 51,
		Alpha4 = 52,
		Alpha5 = 53,
		Alpha6 = 54,
		Alpha7 = 55,
		Alpha8 = 56,
		Alpha9 = 57,
		A = 97,
		B = 98,
		C = 99,
		D = 100,
		E = 101,
		F = 102,
		G = 103,
		H = 104,
		I = 105,
		J = 106,
		K = 107,
		L = 108,
		M = 109,
		N = 110,
		O = 111,
		P = 112,
		Q = 113,
		R = 114,
		S = 115,
		T = 116,
		U = 117,
		V = 118,
		W = 119,
		X = 120,
		Y = 121,
		Z = 122,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		Menu = 319,
		Mouse0 = 323,
		Mouse1 = 324,
		Mouse2 = 325,
	}

	/// <summary>Keys and mouse as fed by EngineHost.PressKey / SetMouse.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> pending = new HashSet<KeyCode> ();
		static readonly HashSet<KeyCode> current = new HashSet<KeyCode> ();
		static Vector3 mouse;
		static bool mouseWanted, mouseDown, mouseWasDown;

		internal static void Reset ()
		{
			pending.Clear ();
			current.Clear ();
			mouse = Vector3.zero;
			mouseWanted = mouseDown = mouseWasDown = false;
		}

		internal static void Press (KeyCode key)
		{
			pending.Add (key);
		}

		internal static void SetMouse (Vector3 position, bool down)
		{
			mouse = position;
			mouseWanted = down;
		}

		internal static void BeginFrame ()
		{
			current.Clear ();
			current.UnionWith (pending);
			pending.Clear ();
			mouseWasDown = mouseDown;
			mouseDown = mouseWanted;
		}

		internal static void EndFrame ()
		{
			current.Clear ();
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return current.Contains (key);
		}

		public static bool GetMouseButtonDown (int button)
		{
			// Only button 0 is ever reported: buttons 1 and 2, which Unity tracks, always give
			// false here, and the same holds for GetMouseButtonUp.
			return button == 0 && mouseDown && !mouseWasDown;
		}

		public static bool GetMouseButtonUp (int button)
		{
			return button == 0 && !mouseDown && mouseWasDown;
		}

		public static Vector3 mousePosition {
			get { return mouse; }
		}
	}

	/// <summary>
	/// Real storage in a text file: EngineHost.UsePrefsFile, else the PLAYERPREFS_FILE environment
	/// variable, else "PlayerPrefs.txt" in the working folder. Loaded at first use, written when changed
	/// at the end of each frame, at Save() and at Quit.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string file;
		static bool dirty;

		static Dictionary<string, object> Values {
			get {
				if (values == null) {
					string path = Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE");
					Load (string.IsNullOrEmpty (path) ? "PlayerPrefs.txt" : path);
					AppDomain.CurrentDomain.ProcessExit += (sender, e) => SaveIfChanged ();
				}
				return values;
			}
		}

		/// <summary>The file in use (the default one is loaded at first use).</summary>
		internal static string FilePath {
			get { return Values == null ? null : file; }
		}

		internal static void UseFile (string path)
		{
			if (values == null) {
				AppDomain.CurrentDomain.ProcessExit += (sender, e) => SaveIfChanged ();
			}
			Load (path);
		}

		static void Load (string path)
		{
			file = path;
			values = new Dictionary<string, object> ();
			dirty = false;
			if (!File.Exists (path)) {
				return;
			}
			foreach (string line in File.ReadAllLines (path, Encoding.UTF8)) {
				string[] parts = line.Split ('\t');
				if (parts.Length != 3) {
					continue;
				}
				string key = Unescape (parts [1]);
				string text = Unescape (parts [2]);
				switch (parts [0]) {
				case "int":
					int i;
					if (int.TryParse (text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) {
						values [key] = i;
					}
					break;
				case "float":
					float f;
					if (float.TryParse (text, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) {
						values [key] = f;
					}
					break;
				case "string":
					values [key] = text;
					break;
				}
			}
		}

		static string Escape (string s)
		{
			return s.Replace ("\\", "\\\\").Replace ("\t", "\\t").Replace ("\n", "\\n").Replace ("\r", "\\r");
		}

		static string Unescape (string s)
		{
			StringBuilder b = new StringBuilder (s.Length);
			for (int i = 0; i < s.Length; i++) {
				char c = s [i];
				if (c == '\\' && i + 1 < s.Length) {
					char n = s [++i];
					b.Append (n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				} else {
					b.Append (c);
				}
			}
			return b.ToString ();
		}

		/// <summary>Writes the file now.</summary>
		public static void Save ()
		{
			Dictionary<string, object> v = Values;
			List<string> keys = new List<string> (v.Keys);
			keys.Sort (StringComparer.Ordinal);
			StringBuilder b = new StringBuilder ();
			foreach (string key in keys) {
				object value = v [key];
				string type = value is int ? "int" : value is float ? "float" : "string";
				string text = value is float ? ((float)value).ToString ("R", CultureInfo.InvariantCulture) : Convert.ToString (value, CultureInfo.InvariantCulture);
				b.Append (type).Append ('\t').Append (Escape (key)).Append ('\t').Append (Escape (text)).Append ('\n');
			}
			string dir = Path.GetDirectoryName (Path.GetFullPath (file));
			if (!string.IsNullOrEmpty (dir)) {
				Directory.CreateDirectory (dir);
			}
			string temp = file + ".tmp";
			File.WriteAllText (temp, b.ToString (), new UTF8Encoding (false));
			File.Move (temp, file, true);
			dirty = false;
		}

		internal static void SaveIfChanged ()
		{
			if (dirty && values != null) {
				Save ();
			}
		}

		public static bool HasKey (string key)
		{
			return Values.ContainsKey (key);
		}

		public static void DeleteKey (string key)
		{
			if (Values.Remove (key)) {
				dirty = true;
			}
		}

		public static void DeleteAll ()
		{
			Values.Clear ();
			dirty = true;
		}

		public static void SetInt (string key, int value)
		{
			Values [key] = value;
			dirty = true;
		}

		public static void SetString (string key, string value)
		{
			Values [key] = value ?? "";
			dirty = true;
		}

		public static int GetInt (string key)
		{
			return GetInt (key, 0);
		}

		public static int GetInt (string key, int defaultValue)
		{
			object v;
			return Values.TryGetValue (key, out v) && v is int ? (int)v : defaultValue;
		}

		public static float GetFloat (string key, float defaultValue)
		{
			object v;
			return Values.TryGetValue (key, out v) && v is float ? (float)v : defaultValue;
		}

		public static string GetString (string key)
		{
			return GetString (key, "");
		}

		public static string GetString (string key, string defaultValue)
		{
			object v;
			return Values.TryGetValue (key, out v) && v is string ? (string)v : defaultValue;
		}
	}

	public static class Screen
	{
		public static int width {
			// A fixed 1280 by 800 here, whatever the window; Unity reports the real window or
			// display size.
			get { return 1280; }
		}

		public static int height {
			get { return 800; }
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			// Writes to standard output, not to Unity's console and log file.
			Console.WriteLine (message == null ? "Null" : message.ToString ());
		}
	}
}
