// Stand-in for Unity's Behaviour, MonoBehaviour (messages by name, life cycle) and coroutines with their yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool enabledFlag = true;

		// A script gets OnEnable/OnDisable when this changes on an active object
		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (value == enabledFlag) return;
				enabledFlag = value;
				if (this is MonoBehaviour b && b.awoken && !b.loading && !destroyed && gameObject.activeInHierarchy)
					b.Message(value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal bool awoken;
		internal bool started;
		internal bool loading;

		public static void print(object message) { Debug.Log(message); }

		// Runs at once up to the first yield; stops when the object goes inactive or is destroyed
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(this, routine);
			Engine.coroutines.Add(c);
			c.Step();
			return c;
		}

		internal void StopCoroutines()
		{
			foreach (Coroutine c in Engine.coroutines.ToArray())
				if (c.owner == this) c.Stop();
		}

		// Awake the first time its object is active, then OnEnable
		internal void Activate()
		{
			if (loading || destroyed) return;
			if (!awoken)
			{
				awoken = true;
				Message("Awake");
			}
			if (enabledFlag && !destroyed && gameObject.activeInHierarchy) Message("OnEnable");
		}

		internal void Deactivate()
		{
			if (awoken && !loading && enabledFlag) Message("OnDisable");
			StopCoroutines();
		}

		// Calls a method by name (public or not, no argument or one); an IEnumerator result runs as a coroutine
		internal bool Message(string name, object value = null)
		{
			MethodInfo m = Find(GetType(), name, value != null);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
				if (result is IEnumerator e) StartCoroutine(e);
			}
			catch (TargetInvocationException ex)
			{
				Engine.LogException(ex.InnerException);
			}
			catch (ArgumentException ex)
			{
				Engine.LogException(ex);
			}
			return true;
		}

		// The form with an argument when one is given, else the one without
		static MethodInfo Find(Type type, string name, bool withArg)
		{
			string key = type.FullName + ":" + name + ":" + withArg;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && (found == null || m.GetParameters().Length == (withArg ? 1 : 0))) found = m;
			methods[key] = found;
			return found;
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		IEnumerator routine;
		object wait;
		float until;
		internal bool done;
		internal bool endOfFrame;
		internal int steppedFrame = -1;
		Coroutine waiter;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal void Stop()
		{
			done = true;
			Engine.coroutines.Remove(this);
		}

		// Whether what it yielded is over (a WWW is waited for here, so runs repeat)
		internal bool Ready()
		{
			if (wait is WaitForSeconds) return Time.time >= until;
			if (wait is WaitForSecondsRealtime) return Time.realtimeSinceStartup >= until;
			if (wait is WWW w) return w.isDone;
			if (wait is Coroutine c) return c.done;
			return !endOfFrame;
		}

		internal void Step()
		{
			if (done) return;
			steppedFrame = Time.frameCount;
			endOfFrame = false;
			bool more = false;
			try
			{
				more = routine.MoveNext();
			}
			catch (Exception ex)
			{
				Engine.LogException(ex);
			}
			if (done) return;
			if (!more)
			{
				Stop();
				// the coroutine that waits for this one goes on at once
				if (waiter != null) waiter.Step();
				return;
			}
			wait = routine.Current;
			if (wait is IEnumerator nested) wait = owner.StartCoroutine(nested);
			if (wait is WaitForSeconds s) until = Time.time + s.seconds;
			if (wait is WaitForSecondsRealtime r) until = Time.realtimeSinceStartup + r.seconds;
			if (wait is WaitForEndOfFrame) endOfFrame = true;
			if (wait is Coroutine c && !c.done) c.waiter = this;
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForSecondsRealtime
	{
		internal float seconds;
		public WaitForSecondsRealtime(float time) { seconds = time; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }
}
