// Stand-in for Unity's player loop: scenes, load batches, the frame loop, Time, Input, GUILayout and Debug.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// The host drives the game through this class
	public static class Engine
	{
		public static float FrameStep = 0.05f;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static List<MonoBehaviour> batch = new List<MonoBehaviour>();
		static int loadDepth;
		internal static int pendingLevel = -1;

		public static bool QuitRequested { get; internal set; }

		public static void RegisterScene(int index, Action build) { scenes[index] = build; }

		// Destroys every object (but those kept on load), then builds the scene in a load batch
		public static void LoadScene(int index)
		{
			pendingLevel = -1;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
			destroyQueue.Clear();
			BeginLoad();
			scenes[index]();
			EndLoad();
		}

		public static void BeginLoad() { loadDepth++; }

		// Awake then OnEnable for each script made in the batch whose object is active, in creation order
		public static void EndLoad()
		{
			if (--loadDepth > 0) return;
			MonoBehaviour[] made = batch.ToArray();
			batch.Clear();
			foreach (MonoBehaviour b in made) b.loading = false;
			foreach (MonoBehaviour b in made)
				if (!b.destroyed && b.gameObject.activeInHierarchy) b.Activate();
		}

		internal static void Added(MonoBehaviour b)
		{
			behaviours.Add(b);
			if (loadDepth > 0)
			{
				b.loading = true;
				batch.Add(b);
			}
			else if (b.gameObject.activeInHierarchy) b.Activate();
		}

		// After a change of active state or parent: Awake/OnEnable or OnDisable down the hierarchy
		internal static void ActiveChanged(GameObject go, bool before)
		{
			bool now = go.activeInHierarchy;
			if (now != before) Walk(go, now);
		}

		static void Walk(GameObject go, bool active)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour b)
				{
					if (active) b.Activate();
					else b.Deactivate();
				}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) Walk(child.gameObject, active);
		}

		public static void RunFrames(int n)
		{
			for (int i = 0; i < n; i++) Frame();
		}

		public static void RunSeconds(float seconds)
		{
			RunFrames((int)Math.Ceiling(seconds / FrameStep - 1E-03));
		}

		static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabledFlag && b.awoken && b.gameObject.activeInHierarchy; }

		static void Frame()
		{
			Time.Advance(FrameStep);
			Input.BeginFrame();
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.started && Live(b))
				{
					b.started = true;
					b.Message("Start");
				}
			Call("Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && c.steppedFrame != Time.frameCount && c.Ready()) c.Step();
			Call("LateUpdate");
			// OnGUI runs once per frame here, while Unity calls it once for each GUI event
			// (layout, repaint, input), often several times a frame.
			Call("OnGUI");
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && c.endOfFrame) c.Step();
			foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
				if (d.Value <= Time.time)
				{
					destroyQueue.Remove(d);
					DestroyNow(d.Key);
				}
			Input.EndFrame();
			if (pendingLevel >= 0) LoadScene(pendingLevel);
		}

		static void Call(string message)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && Live(b)) b.Message(message);
		}

		// OnDisable, OnDestroy, then gone (children too)
		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.activeInHierarchy) Walk(go, false);
				Remove(go);
				go.transform.Attach(null);
			}
			else if (obj is MonoBehaviour b)
			{
				if (b.gameObject.activeInHierarchy) b.Deactivate();
				Remove(b);
				b.gameObject.components.Remove(b);
			}
			else if (obj is Component c && !(c is Transform))
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void Remove(MonoBehaviour b)
		{
			if (b.awoken) b.Message("OnDestroy");
			b.StopCoroutines();
			b.destroyed = true;
			behaviours.Remove(b);
		}

		static void Remove(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour b) Remove(b);
				c.destroyed = true;
			}
			go.destroyed = true;
			objects.Remove(go);
		}

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null) DestroyNow(go);
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			batch.Clear();
			scenes.Clear();
			loadDepth = 0;
			pendingLevel = -1;
			QuitRequested = false;
			Time.Reset();
			Input.Reset();
			GUILayout.pressed = null;
			PlayerPrefs.prefs = null;
			Random.Reseed();
		}

		// By name anywhere, or a path "a/b/c" starting at any object named a; a part "name#N" is the N-th object of that name (from 0)
		public static GameObject FindByPath(string nameOrPath)
		{
			string[] parts = nameOrPath.Split('/');
			foreach (GameObject go in Named(objects.ToArray(), parts[0]))
			{
				Transform t = go.transform;
				for (int i = 1; i < parts.Length && t != null; i++)
					t = Named(t.children.ConvertAll(c => c.gameObject), parts[i]).FirstOrDefault()?.transform;
				if (t != null) return t.gameObject;
			}
			return null;
		}

		static IEnumerable<GameObject> Named(IEnumerable<GameObject> all, string part)
		{
			string[] p = part.Split('#');
			IEnumerable<GameObject> same = all.Where(g => g.name == p[0]);
			return p.Length > 1 ? same.Skip(int.Parse(p[1])).Take(1) : same;
		}

		internal static void LogException(Exception ex)
		{
			Console.WriteLine(ex.GetType().Name + ": " + ex.Message + "\n" + ex.StackTrace);
		}
	}

	// Advanced by a fixed step per frame; deltaTime is scaled by timeScale
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		/// <summary>
		/// realtimeSinceStartup moves with the fixed step like unscaledTime, not with the wall
		/// clock as in Unity, so RunFrames(20) adds exactly 1 second at the default FrameStep of
		/// 0.05.
		/// </summary>
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }

		internal static void Advance(float step)
		{
			unscaledDeltaTime = step;
			deltaTime = step * timeScale;
			time += deltaTime;
			unscaledTime += step;
			realtimeSinceStartup += step;
			frameCount++;
		}

		internal static void Reset()
		{
			timeScale = 1f;
			deltaTime = unscaledDeltaTime = time = unscaledTime = realtimeSinceStartup = 0f;
			frameCount = 0;
		}
	}

	public enum KeyCode { Escape = 27 }

	// The back key pressed by the host is down during the next frame only
	public static class Input
	{
		static bool pending;
		static bool down;

		public static void PressBack() { pending = true; }
		/// <summary>
		/// Only Escape can ever report down; every other key gives false, unlike Unity, which reads
		/// the real keyboard.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && down; }

		internal static void BeginFrame()
		{
			down = pending;
			pending = false;
		}

		internal static void EndFrame() { down = false; }
		internal static void Reset() { pending = down = false; }
	}

	public sealed class GUILayoutOption { }

	// Nothing drawn; a button reports the press the host made by its label
	public static class GUILayout
	{
		internal static string pressed;

		public static void Press(string label) { pressed = label; }
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }

		public static bool Button(string text, params GUILayoutOption[] options)
		{
			// Buttons match by label only: the first Button call with the pressed label takes the
			// press and clears it, so a second button with the same text gets false, whereas Unity
			// tells controls apart by their own ids.
			if (pressed != text) return false;
			pressed = null;
			return true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}
}
