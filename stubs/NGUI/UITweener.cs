// Stand-in for the NGUI library: the tweens (UITweener and its kinds) and EventDelegate.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// A tween from a start to an end over duration seconds, advanced in Update. ResetToBeginning samples
/// the start at once; PlayForward plays from where the tween stands to the end, then the tween disables
/// itself and runs onFinished. A tween plays only after PlayForward (none of the game's tweens starts
/// by itself); disabling it stops it. Like NGUI's tweens by default, it ignores Time.timeScale.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate> ();

	float mFactor = 0f;
	bool mPlaying = false;

	public void ResetToBeginning ()
	{
		mFactor = 0f;
		Sample (mFactor, false);
	}

	public void PlayForward ()
	{
		mPlaying = true;
		enabled = true;
		Advance (0f);
	}

	void Update ()
	{
		if (mPlaying) {
			Advance (Time.unscaledDeltaTime);
		}
	}

	void Advance (float delta)
	{
		if (duration > 0f) {
			mFactor += delta / duration;
		}
		if (duration <= 0f || mFactor >= 1f - 1e-5f) {
			mFactor = 1f;
			Sample (1f, true);
			mPlaying = false;
			enabled = false;
			EventDelegate.Execute (onFinished);
		} else {
			Sample (mFactor, false);
		}
	}

	public void Sample (float factor, bool isFinished)
	{
		OnUpdate (Math.Clamp (factor, 0f, 1f), isFinished);
	}

	protected abstract void OnUpdate (float factor, bool isFinished);

	protected static Vector3 Lerp (Vector3 a, Vector3 b, float t)
	{
		return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
	}
}

/// <summary>Moves the object's localPosition from `from` to `to`.</summary>
[StandIn]
public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate (float factor, bool isFinished)
	{
		transform.localPosition = isFinished ? to : Lerp (from, to, factor);
	}
}

/// <summary>Fades the alpha of the widget or panel on the same object from `from` to `to`.</summary>
[StandIn]
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate (float factor, bool isFinished)
	{
		UIRect rect = FindRect ();
		if (rect != null) {
			rect.alpha = isFinished ? to : from + (to - from) * factor;
		}
	}

	/// <summary>The widget or panel already on the object (none is added).</summary>
	UIRect FindRect ()
	{
		UIRect[] rects = GetComponents<UIRect> ();
		return rects.Length > 0 ? rects [0] : null;
	}
}

/// <summary>Turns the object's localRotation through the Euler angles from `from` to `to`.</summary>
[StandIn]
public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate (float factor, bool isFinished)
	{
		Vector3 e = isFinished ? to : Lerp (from, to, factor);
		transform.localRotation = Quaternion.Euler (e.x, e.y, e.z);
	}
}

/// <summary>Moves and scales the object from the `from` transform to the `to` transform.</summary>
[StandIn]
public class TweenTransform : UITweener
{
	public Transform from;
	public Transform to;

	protected override void OnUpdate (float factor, bool isFinished)
	{
		if (from == null || to == null) {
			return;
		}
		transform.position = Lerp (from.position, to.position, factor);
		transform.localScale = Lerp (from.localScale, to.localScale, factor);
	}
}

/// <summary>
/// A call to a named method (no parameters, public or not) on a script, as set in the inspector:
/// e.g. a tween's onFinished. Wire one in code with new EventDelegate(script, "MethodName").
/// </summary>
[Serializable]
public class EventDelegate
{
	public MonoBehaviour target;
	public string methodName;

	public EventDelegate (MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	/// <summary>Calls the method; false when the target is gone or has no such method.</summary>
	public bool Execute ()
	{
		if (target == null || string.IsNullOrEmpty (methodName)) {
			return false;
		}
		for (Type t = target.GetType (); t != null; t = t.BaseType) {
			MethodInfo m = t.GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			if (m != null && m.ReturnType == typeof(void)) {
				((Action)Delegate.CreateDelegate (typeof(Action), target, m)) ();
				return true;
			}
		}
		Debug.Log ("EventDelegate: " + target.GetType ().Name + " has no method " + methodName + "()");
		return false;
	}

	/// <summary>Runs every delegate of the list in order; one that throws does not stop the others.</summary>
	public static void Execute (List<EventDelegate> list)
	{
		if (list == null) {
			return;
		}
		foreach (EventDelegate del in list.ToArray ()) {
			if (del == null) {
				continue;
			}
			try {
				del.Execute ();
			} catch (Exception e) {
				EngineHost.Report (e);
			}
		}
	}
}
