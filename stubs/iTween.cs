// Stand-in for the iTween tween library: ValueTo, ShakePosition, Stop/Pause/Resume and Hash, on scaled time.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// As in iTween, each tween is an iTween component added to the tweened object and run by its Update
/// on scaled time (Time.deltaTime), so it waits while Time.timeScale is 0, while the object is
/// inactive, and while paused (the component disabled). Stop removes the object's tweens.
/// </summary>
[StandIn]
public class iTween : MonoBehaviour
{
	string type;
	Hashtable args;
	float time = 1f;
	float delay = 0f;
	float runningTime = 0f;
	float percentage = 0f;
	bool started = false;
	bool stopped = false;

	// ValueTo
	float from;
	float to;

	// ShakePosition
	Vector3 amount;
	Vector3 origin;

	/// <summary>
	/// A table from name/value pairs. Keys are lower-cased and int values made float, as iTween
	/// cleans its arguments ("onComplete" is read as "oncomplete").
	/// </summary>
	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable (args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2) {
			object value = args [i + 1];
			if (value is int) {
				value = (float)(int)value;
			} else if (value is double) {
				value = (float)(double)value;
			}
			table [((string)args [i]).ToLowerInvariant ()] = value;
		}
		return table;
	}

	/// <summary>
	/// Tweens a float from "from" to "to" over "time" (ease easeOutExpo) and sends "onupdate" with the
	/// current value each frame to the object (or "onupdatetarget"), then "oncomplete" to
	/// "oncompletetarget" (or the object) at the end.
	/// </summary>
	public static void ValueTo (GameObject target, Hashtable args)
	{
		iTween t = Launch (target, args, "value");
		t.from = GetFloat (args, "from", 0f);
		t.to = GetFloat (args, "to", 0f);
	}

	/// <summary>
	/// Shakes the object's position by up to "x"/"y"/"z" (less and less) for "time" after "delay",
	/// then puts it back where it was.
	/// </summary>
	public static void ShakePosition (GameObject target, Hashtable args)
	{
		iTween t = Launch (target, args, "shake");
		t.amount = new Vector3 (GetFloat (args, "x", 0f), GetFloat (args, "y", 0f), GetFloat (args, "z", 0f));
	}

	/// <summary>Stops and removes every tween on the object (no oncomplete).</summary>
	public static void Stop (GameObject target)
	{
		foreach (iTween t in TweensOn (target)) {
			t.stopped = true;
			t.enabled = false;
			Destroy (t);
		}
	}

	public static void Pause (GameObject target)
	{
		foreach (iTween t in TweensOn (target)) {
			t.enabled = false;
		}
	}

	public static void Resume (GameObject target)
	{
		foreach (iTween t in TweensOn (target)) {
			if (!t.stopped) {
				t.enabled = true;
			}
		}
	}

	static iTween Launch (GameObject target, Hashtable args, string type)
	{
		Hashtable clean = new Hashtable ();
		foreach (DictionaryEntry e in args) {
			clean [((string)e.Key).ToLowerInvariant ()] = e.Value;
		}
		iTween t = target.AddComponent<iTween> ();
		t.type = type;
		t.args = clean;
		t.time = GetFloat (clean, "time", 1f);
		t.delay = GetFloat (clean, "delay", 0f);
		return t;
	}

	static List<iTween> TweensOn (GameObject target)
	{
		List<iTween> list = new List<iTween> ();
		if (target != null) {
			foreach (iTween t in target.GetComponents<iTween> ()) {
				if (t != null && !t.stopped) {
					list.Add (t);
				}
			}
		}
		return list;
	}

	static float GetFloat (Hashtable args, string key, float fallback)
	{
		object value = args [key];
		return value == null ? fallback : Convert.ToSingle (value);
	}

	void Update ()
	{
		if (stopped) {
			return;
		}
		if (delay > 0f) {
			delay -= Time.deltaTime;
			if (delay > 1e-5f) {
				return;
			}
			delay = 0f;
		}
		if (!started) {
			started = true;
			if (type == "shake") {
				origin = transform.position;
			}
		}
		if (percentage < 1f) {
			Apply ();
			if (type == "value") {
				CallBack ("onupdate", from + (to - from) * EaseOutExpo (percentage));
			}
			runningTime += Time.deltaTime;
			percentage = time > 0f ? runningTime / time : 1f;
			if (percentage > 1f - 1e-5f) {
				percentage = 1f;
			}
		} else {
			Complete ();
		}
	}

	void Apply ()
	{
		if (type == "shake") {
			float d = 1f - percentage;
			transform.position = new Vector3 (
				origin.x + UnityEngine.Random.Range (-amount.x * d, amount.x * d),
				origin.y + UnityEngine.Random.Range (-amount.y * d, amount.y * d),
				origin.z + UnityEngine.Random.Range (-amount.z * d, amount.z * d));
		}
	}

	void Complete ()
	{
		stopped = true;
		if (type == "shake") {
			transform.position = origin;
		} else if (type == "value") {
			CallBack ("onupdate", from + (to - from) * EaseOutExpo (1f));
		}
		enabled = false;
		Destroy (this);
		CallBack ("oncomplete", null);
	}

	/// <summary>Sends the message named by args[name] to args[name + "target"] (or this object).</summary>
	void CallBack (string name, object value)
	{
		string method = args [name] as string;
		if (string.IsNullOrEmpty (method)) {
			return;
		}
		GameObject receiver = args [name + "target"] as GameObject;
		if (receiver == null) {
			receiver = gameObject;
		}
		if (value != null) {
			receiver.SendMessage (method, value, SendMessageOptions.DontRequireReceiver);
		} else {
			receiver.SendMessage (method, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>iTween's easeOutExpo: at the end it stands a thousandth short of the target.</summary>
	static float EaseOutExpo (float t)
	{
		return 1f - (float)Math.Pow (2.0, -10.0 * t);
	}
}
