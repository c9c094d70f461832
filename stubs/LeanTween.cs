// Stand-in for the LeanTween tween library: the calls the scripts make, run on the engine's clock.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType
{
	linear,
	easeOutCubic,
	easeInCubic,
	easeOutSine,
	easeInOutQuad,
	easeInQuart,
	easeInExpo,
	easeOutExpo,
	easeInOutExpo,
	easeInBack,
	easeOutBack,
	easeInOutBack,
	easeSpring,
	pingPong,
}

/// <summary>
/// One tween and its settings, chained as in LeanTween. The start value is read when the tween starts
/// (after its delay), so a tween that follows another on the same object starts where the other ended.
/// </summary>
public class LTDescr
{
	internal enum Kind { Callback, MoveLocal, MoveLocalX, MoveLocalY, Scale, RotateZ, Value, Spline }

	internal Kind kind;
	internal GameObject gameObject;
	internal float time;
	internal float delay;
	internal float passed;
	internal float direction = 1f;
	internal bool started;
	internal bool useEstimatedTime;
	internal bool orientToPath2d;
	internal LeanTweenType ease = LeanTweenType.linear;
	internal bool loopPingPong;
	internal int loopCount;
	internal Vector3 from;
	internal Vector3 to;
	internal Action onComplete;
	internal Action<float> onUpdateFloat;
	internal Spline spline;

	public LTDescr setDelay (float delay)
	{
		this.delay = delay;
		return this;
	}

	public LTDescr setEase (LeanTweenType easeType)
	{
		ease = easeType;
		return this;
	}

	public LTDescr setUseEstimatedTime (bool useEstimatedTime)
	{
		this.useEstimatedTime = useEstimatedTime;
		return this;
	}

	public LTDescr setOnComplete (Action onComplete)
	{
		this.onComplete = onComplete;
		return this;
	}

	/// <summary>Replaces the update callback (for LeanTween.value, the one given to value).</summary>
	public LTDescr setOnUpdate (Action<float> onUpdate)
	{
		onUpdateFloat = onUpdate;
		return this;
	}

	/// <summary>Plays the tween `repeat` times (from the start again each time, unless ping-pong).</summary>
	public LTDescr setRepeat (int repeat)
	{
		loopCount = repeat;
		return this;
	}

	/// <summary>Each repeat runs the other way (forever when no repeat count is set).</summary>
	public LTDescr setLoopPingPong ()
	{
		loopPingPong = true;
		if (loopCount == 0) {
			loopCount = -1;
		}
		return this;
	}

	/// <summary>Turns the object (z) to face its direction of travel along a spline.</summary>
	public LTDescr setOrientToPath2d (bool doesOrient2d)
	{
		orientToPath2d = doesOrient2d;
		return this;
	}

	internal void Begin ()
	{
		started = true;
		Transform t = gameObject.transform;
		switch (kind) {
		case Kind.MoveLocal:
			from = t.localPosition;
			break;
		case Kind.MoveLocalX:
			from = new Vector3 (t.localPosition.x, 0f, 0f);
			break;
		case Kind.MoveLocalY:
			from = new Vector3 (t.localPosition.y, 0f, 0f);
			break;
		case Kind.Scale:
			from = t.localScale;
			break;
		case Kind.RotateZ:
			from = new Vector3 (t.localEulerAngles.z, 0f, 0f);
			break;
		}
	}

	/// <summary>Puts the object (or the callback) at the given point: ratio 0..1 of the way, eased.</summary>
	internal void Apply (float ratio, bool atEnd)
	{
		float e = atEnd ? ratio : LeanTween.Ease (ease, ratio);
		Transform t = gameObject.transform;
		switch (kind) {
		case Kind.MoveLocal:
			t.localPosition = atEnd ? (ratio >= 1f ? to : from) : Lerp (from, to, e);
			break;
		case Kind.MoveLocalX: {
				Vector3 p = t.localPosition;
				t.localPosition = new Vector3 (Lerp (from.x, to.x, e, atEnd), p.y, p.z);
				break;
			}
		case Kind.MoveLocalY: {
				Vector3 p = t.localPosition;
				t.localPosition = new Vector3 (p.x, Lerp (from.x, to.x, e, atEnd), p.z);
				break;
			}
		case Kind.Scale:
			t.localScale = atEnd ? (ratio >= 1f ? to : from) : Lerp (from, to, e);
			break;
		case Kind.RotateZ: {
				Vector3 r = t.localEulerAngles;
				t.localRotation = Quaternion.Euler (r.x, r.y, Lerp (from.x, to.x, e, atEnd));
				break;
			}
		case Kind.Value:
			if (onUpdateFloat != null) {
				onUpdateFloat (Lerp (from.x, to.x, e, atEnd));
			}
			break;
		case Kind.Spline: {
				Vector3 before = t.localPosition;
				Vector3 p = spline.Point (e);
				t.localPosition = p;
				if (orientToPath2d && (p.x != before.x || p.y != before.y)) {
					float angle = (float)(Math.Atan2 (p.y - before.y, p.x - before.x) * 180.0 / Math.PI);
					t.localRotation = Quaternion.Euler (0f, 0f, angle);
				}
				break;
			}
		}
	}

	static float Lerp (float a, float b, float e, bool atEnd)
	{
		if (atEnd) {
			return e >= 1f ? b : a;
		}
		return a + (b - a) * e;
	}

	static Vector3 Lerp (Vector3 a, Vector3 b, float e)
	{
		return new Vector3 (a.x + (b.x - a.x) * e, a.y + (b.y - a.y) * e, a.z + (b.z - a.z) * e);
	}

	/// <summary>A path through every point, at constant speed (Catmull-Rom curves between points).</summary>
	internal class Spline
	{
		readonly List<Vector3> samples = new List<Vector3> ();
		readonly List<float> lengths = new List<float> ();
		const int StepsPerSection = 16;

		public Spline (Vector3[] pts)
		{
			int n = pts.Length;
			samples.Add (pts [0]);
			lengths.Add (0f);
			for (int i = 0; i < n - 1; i++) {
				Vector3 p0 = pts [Math.Max (i - 1, 0)];
				Vector3 p1 = pts [i];
				Vector3 p2 = pts [i + 1];
				Vector3 p3 = pts [Math.Min (i + 2, n - 1)];
				for (int s = 1; s <= StepsPerSection; s++) {
					Vector3 p = (s == StepsPerSection) ? p2 : CatmullRom (p0, p1, p2, p3, (float)s / StepsPerSection);
					Vector3 q = samples [samples.Count - 1];
					float dx = p.x - q.x, dy = p.y - q.y, dz = p.z - q.z;
					lengths.Add (lengths [lengths.Count - 1] + (float)Math.Sqrt (dx * dx + dy * dy + dz * dz));
					samples.Add (p);
				}
			}
		}

		public Vector3 Point (float ratio)
		{
			int last = samples.Count - 1;
			if (ratio <= 0f) {
				return samples [0];
			}
			if (ratio >= 1f || last == 0) {
				return samples [last];
			}
			float d = ratio * lengths [last];
			int lo = 0, hi = last;
			while (hi - lo > 1) {
				int mid = (lo + hi) / 2;
				if (lengths [mid] <= d) {
					lo = mid;
				} else {
					hi = mid;
				}
			}
			float span = lengths [hi] - lengths [lo];
			float f = span > 0f ? (d - lengths [lo]) / span : 0f;
			return Lerp (samples [lo], samples [hi], f);
		}

		static Vector3 CatmullRom (Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
		{
			float t2 = t * t, t3 = t2 * t;
			return new Vector3 (
				CatmullRom (p0.x, p1.x, p2.x, p3.x, t, t2, t3),
				CatmullRom (p0.y, p1.y, p2.y, p3.y, t, t2, t3),
				CatmullRom (p0.z, p1.z, p2.z, p3.z, t, t2, t3));
		}

		static float CatmullRom (float a, float b, float c, float d, float t, float t2, float t3)
		{
			return 0.5f * (2f * b + (c - a) * t + (2f * a - 5f * b + 4f * c - d) * t2 + (3f * b - a - 3f * c + d) * t3);
		}
	}
}

/// <summary>
/// The tweens, advanced once a frame after every Update (EngineHost.FrameUpdate) by the scaled frame
/// time, or the unscaled one after setUseEstimatedTime(true) (the delay too). A tween whose object
/// was destroyed is dropped without its callbacks. A callback that throws is reported and its tween
/// dropped.
/// </summary>
public static class LeanTween
{
	static readonly List<LTDescr> tweens = new List<LTDescr> ();
	static bool hooked;

	public static LTDescr delayedCall (GameObject gameObject, float delayTime, Action callback)
	{
		LTDescr d = Push (gameObject, LTDescr.Kind.Callback, Vector3.zero, delayTime);
		d.onComplete = callback;
		return d;
	}

	public static LTDescr moveLocal (GameObject gameObject, Vector3 to, float time)
	{
		return Push (gameObject, LTDescr.Kind.MoveLocal, to, time);
	}

	public static LTDescr moveLocalX (GameObject gameObject, float to, float time)
	{
		return Push (gameObject, LTDescr.Kind.MoveLocalX, new Vector3 (to, 0f, 0f), time);
	}

	public static LTDescr moveLocalY (GameObject gameObject, float to, float time)
	{
		return Push (gameObject, LTDescr.Kind.MoveLocalY, new Vector3 (to, 0f, 0f), time);
	}

	public static LTDescr scale (GameObject gameObject, Vector3 to, float time)
	{
		return Push (gameObject, LTDescr.Kind.Scale, to, time);
	}

	/// <summary>Turns the object's z angle from where it stands to `to` degrees (many turns if so).</summary>
	public static LTDescr rotateZ (GameObject gameObject, float to, float time)
	{
		return Push (gameObject, LTDescr.Kind.RotateZ, new Vector3 (to, 0f, 0f), time);
	}

	/// <summary>Calls callOnUpdate each frame with a value going from `from` to `to`.</summary>
	public static LTDescr value (GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
	{
		LTDescr d = Push (gameObject, LTDescr.Kind.Value, new Vector3 (to, 0f, 0f), time);
		d.from = new Vector3 (from, 0f, 0f);
		d.onUpdateFloat = callOnUpdate;
		return d;
	}

	/// <summary>Moves the object's localPosition along a path through the points.</summary>
	public static LTDescr moveSplineLocal (GameObject gameObject, Vector3[] to, float time)
	{
		LTDescr d = Push (gameObject, LTDescr.Kind.Spline, Vector3.zero, time);
		d.spline = new LTDescr.Spline (to);
		return d;
	}

	static LTDescr Push (GameObject gameObject, LTDescr.Kind kind, Vector3 to, float time)
	{
		if (!hooked) {
			hooked = true;
			EngineHost.FrameUpdate += Update;
		}
		LTDescr d = new LTDescr ();
		d.kind = kind;
		d.gameObject = gameObject;
		d.to = to;
		d.time = time;
		tweens.Add (d);
		return d;
	}

	static void Update ()
	{
		if (tweens.Count == 0) {
			return;
		}
		List<LTDescr> finished = null;
		// Callbacks may start new tweens: those begin on the next frame.
		foreach (LTDescr d in tweens.ToArray ()) {
			if (d.gameObject == null) {
				tweens.Remove (d);
				continue;
			}
			try {
				if (Step (d)) {
					tweens.Remove (d);
					if (finished == null) {
						finished = new List<LTDescr> ();
					}
					finished.Add (d);
				}
			} catch (Exception e) {
				tweens.Remove (d);
				EngineHost.Report (e);
			}
		}
		if (finished == null) {
			return;
		}
		foreach (LTDescr d in finished) {
			if (d.onComplete != null && d.gameObject != null) {
				try {
					d.onComplete ();
				} catch (Exception e) {
					EngineHost.Report (e);
				}
			}
		}
	}

	const float Epsilon = 1e-5f;

	/// <summary>Advances one tween by a frame; true when it has ended.</summary>
	static bool Step (LTDescr d)
	{
		float dt = d.useEstimatedTime ? Time.unscaledDeltaTime : Time.deltaTime;
		if (d.delay > Epsilon) {
			d.delay -= dt;
			if (d.delay > Epsilon) {
				return false;
			}
			dt = Math.Max (-d.delay, 0f);
			d.delay = 0f;
		}
		if (!d.started) {
			d.Begin ();
		}
		if (d.kind == LTDescr.Kind.Callback) {
			d.passed += dt;
			return d.passed >= d.time - Epsilon;
		}
		d.passed += dt * d.direction;
		bool cycleEnd = d.time <= 0f || (d.direction > 0f ? d.passed >= d.time - Epsilon : d.passed <= Epsilon);
		if (!cycleEnd) {
			d.Apply (d.passed / d.time, false);
			return false;
		}
		d.Apply (d.direction > 0f ? 1f : 0f, true);
		if (d.loopCount == 0 || d.loopCount == 1) {
			return true;
		}
		if (d.loopCount > 0) {
			d.loopCount--;
		}
		if (d.loopPingPong) {
			d.direction = -d.direction;
			d.passed = d.direction > 0f ? 0f : d.time;
		} else {
			d.passed = 0f;
		}
		return false;
	}

	/// <summary>The eased fraction (0 at 0, 1 at 1) of the way at ratio t of the time.</summary>
	internal static float Ease (LeanTweenType type, float t)
	{
		const float s = 1.70158f;
		switch (type) {
		case LeanTweenType.easeOutSine:
			return (float)Math.Sin (t * Math.PI / 2.0);
		case LeanTweenType.easeInCubic:
			return t * t * t;
		case LeanTweenType.easeOutCubic: {
				float u = t - 1f;
				return u * u * u + 1f;
			}
		case LeanTweenType.easeInOutQuad:
			return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
		case LeanTweenType.easeInQuart:
			return t * t * t * t;
		case LeanTweenType.easeInExpo:
			return (float)Math.Pow (2.0, 10.0 * (t - 1.0));
		case LeanTweenType.easeOutExpo:
			return 1f - (float)Math.Pow (2.0, -10.0 * t);
		case LeanTweenType.easeInOutExpo:
			return t < 0.5f
				? 0.5f * (float)Math.Pow (2.0, 10.0 * (2.0 * t - 1.0))
				: 0.5f * (2f - (float)Math.Pow (2.0, -10.0 * (2.0 * t - 1.0)));
		case LeanTweenType.easeInBack:
			return t * t * ((s + 1f) * t - s);
		case LeanTweenType.easeOutBack: {
				float u = t - 1f;
				return u * u * ((s + 1f) * u + s) + 1f;
			}
		case LeanTweenType.easeInOutBack: {
				float s2 = s * 1.525f;
				float u = t * 2f;
				if (u < 1f) {
					return 0.5f * (u * u * ((s2 + 1f) * u - s2));
				}
				u -= 2f;
				return 0.5f * (u * u * ((s2 + 1f) * u + s2) + 2f);
			}
		case LeanTweenType.easeSpring: {
				float v = Math.Clamp (t, 0f, 1f);
				return ((float)Math.Sin (v * Math.PI * (0.2f + 2.5f * v * v * v)) * (float)Math.Pow (1f - v, 2.2f) + v) * (1f + (1.2f * (1f - v)));
			}
		default:
			// linear; pingPong given as an ease (it is a loop type in LeanTween) runs as linear.
			return t;
		}
	}
}
