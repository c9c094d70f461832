// Stand-in for the Unity engine (UnityEngine): MonoBehaviour, coroutines, Invoke and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal bool queuedForStart;
		internal Action updateCall, lateUpdateCall;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return Coroutines.Start (this, routine, null);
		}

		public Coroutine StartCoroutine (string methodName)
		{
			return Coroutines.StartByName (this, methodName, EngineHost.NoArgument);
		}

		public Coroutine StartCoroutine (string methodName, object value)
		{
			return Coroutines.StartByName (this, methodName, value);
		}

		public void StopCoroutine (string methodName)
		{
			Coroutines.Stop (this, methodName);
		}

		/// <summary>Calls the method by name after time seconds of scaled time.</summary>
		public void Invoke (string methodName, float time)
		{
			Coroutines.AddInvoke (this, methodName, time, -1f);
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal enum Wait
		{
			NextFrame,
			Seconds,
			EndOfFrame,
			Other,
		}

		internal MonoBehaviour owner;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator> ();
		internal bool done;
		internal Wait wait;
		internal double resumeAt;
		internal Coroutine other;
		internal int lastFrame = -1;
	}

	/// <summary>The coroutine and Invoke scheduler, stepped by the frame loop.</summary>
	internal static class Coroutines
	{
		static List<Coroutine> running = new List<Coroutine> ();

		class Invocation
		{
			public MonoBehaviour owner;
			public string name;
			public double due;
			public float repeat;
			public bool cancelled;
		}

		static List<Invocation> invokes = new List<Invocation> ();

		internal static void Reset ()
		{
			running = new List<Coroutine> ();
			invokes = new List<Invocation> ();
		}

		internal static Coroutine Start (MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (routine == null) {
				return null;
			}
			if (owner == null || !owner.gameObject.activeInHierarchy) {
				// This stub prints the message to the standard console; Unity reports the same
				// failure as an error in its own log. The same holds for the name lookup failure
				// in StartByName.
				Console.WriteLine ("Coroutine couldn't be started because the game object '" + (owner == null ? "null" : owner.name) + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = owner, methodName = name };
			co.stack.Push (routine);
			running.Add (co);
			Step (co);
			return co;
		}

		internal static Coroutine StartByName (MonoBehaviour owner, string name, object value)
		{
			MethodInfo m = Messages.FindCoroutine (owner.GetType (), name, value);
			if (m == null) {
				Console.WriteLine ("Coroutine '" + name + "' couldn't be started!");
				return null;
			}
			IEnumerator routine;
			try {
				object[] args = m.GetParameters ().Length == 0 ? null : new[] { Messages.Convert (value, m.GetParameters () [0].ParameterType) };
				routine = (IEnumerator)m.Invoke (owner, args);
			} catch (TargetInvocationException e) {
				EngineHost.Report (e.InnerException ?? e);
				return null;
			}
			return Start (owner, routine, name);
		}

		internal static void Stop (MonoBehaviour owner, string name)
		{
			foreach (Coroutine co in running) {
				if (co.owner == (object)owner && co.methodName == name) {
					co.done = true;
				}
			}
		}

		internal static void StopAll (MonoBehaviour owner)
		{
			foreach (Coroutine co in running) {
				if (co.owner == (object)owner) {
					co.done = true;
				}
			}
		}

		/// <summary>Runs the coroutine until its next yield.</summary>
		static void Step (Coroutine co)
		{
			co.lastFrame = Time.frameCount;
			while (!co.done) {
				IEnumerator top = co.stack.Peek ();
				bool moved;
				try {
					moved = top.MoveNext ();
				} catch (Exception e) {
					co.done = true;
					EngineHost.Report (e);
					return;
				}
				if (co.done) {
					return;
				}
				if (!moved) {
					co.stack.Pop ();
					if (co.stack.Count == 0) {
						co.done = true;
					}
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) {
					co.stack.Push (nested);
					continue;
				}
				if (y is WaitForSeconds w) {
					co.wait = Coroutine.Wait.Seconds;
					co.resumeAt = Time.timeValue + w.seconds;
				} else if (y is WaitForEndOfFrame) {
					co.wait = Coroutine.Wait.EndOfFrame;
				} else if (y is Coroutine other) {
					co.wait = Coroutine.Wait.Other;
					co.other = other;
				} else {
					co.wait = Coroutine.Wait.NextFrame;
				}
				return;
			}
		}

		static bool Alive (Coroutine co)
		{
			if (co.done) {
				return false;
			}
			if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) {
				co.done = true;
				return false;
			}
			return true;
		}

		/// <summary>Resumes the coroutines that are due after Update.</summary>
		internal static void ResumeAfterUpdate ()
		{
			int count = running.Count;
			int frame = Time.frameCount;
			for (int i = 0; i < count; i++) {
				Coroutine co = running [i];
				if (!Alive (co) || co.lastFrame == frame) {
					continue;
				}
				switch (co.wait) {
				case Coroutine.Wait.NextFrame:
					Step (co);
					break;
				case Coroutine.Wait.Seconds:
					if (Time.timeValue >= co.resumeAt - 1e-6) {
						Step (co);
					}
					break;
				case Coroutine.Wait.Other:
					if (co.other.done) {
						Step (co);
					}
					break;
				}
			}
			Compact ();
		}

		/// <summary>Resumes the coroutines waiting for the end of the frame.</summary>
		internal static void ResumeAtEndOfFrame ()
		{
			int count = running.Count;
			for (int i = 0; i < count; i++) {
				Coroutine co = running [i];
				if (Alive (co) && co.wait == Coroutine.Wait.EndOfFrame) {
					Step (co);
				}
			}
			Compact ();
		}

		static void Compact ()
		{
			running.RemoveAll (c => c.done);
		}

		/// <summary>Stops the coroutines of a behaviour whose object was deactivated or destroyed.</summary>
		internal static void StopOwnedBy (MonoBehaviour owner)
		{
			StopAll (owner);
		}

		internal static void AddInvoke (MonoBehaviour owner, string name, float time, float repeat)
		{
			invokes.Add (new Invocation { owner = owner, name = name, due = Time.timeValue + time, repeat = repeat });
		}

		/// <summary>Calls the Invokes that are due on scaled time.</summary>
		internal static void RunInvokes ()
		{
			int count = invokes.Count;
			for (int i = 0; i < count; i++) {
				Invocation inv = invokes [i];
				if (inv.cancelled) {
					continue;
				}
				if (inv.owner.destroyed) {
					inv.cancelled = true;
					continue;
				}
				if (Time.timeValue < inv.due - 1e-6) {
					continue;
				}
				if (inv.repeat > 0f) {
					inv.due += inv.repeat;
				} else {
					inv.cancelled = true;
				}
				Messages.Call (inv.owner, inv.name, EngineHost.NoArgument);
			}
			invokes.RemoveAll (inv => inv.cancelled);
		}
	}
}
