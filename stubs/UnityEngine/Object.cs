// Stand-in for Unity's Object: names, null-when-destroyed, Instantiate (a copy with references remapped), Destroy and finding.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objName = "";
		internal bool destroyed;

		public virtual string name
		{
			get { return objName; }
			set { objName = value; }
		}

		// Unity: a destroyed object equals null
		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (Dead(a) || Dead(b)) return Dead(a) && Dead(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public override bool Equals(object o) { return o is Object u ? this == u : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, false, Vector3.zero, Quaternion.identity); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent, false, Vector3.zero, Quaternion.identity); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Clone(original, null, true, position, rotation); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Clone(original, parent, true, position, rotation); }

		// Done at the end of the frame, or after t seconds of game time
		public static void Destroy(Object obj, float t = 0f)
		{
			if (!Dead(obj)) Engine.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// Here the root of a child object's hierarchy is marked and kept. Unity keeps only
			// root objects this way and just logs a warning when given a child.
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		// Components of type T on active objects
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			// Only components are gathered, so T = GameObject gives an empty array here. Unity's
			// FindObjectsOfType also finds GameObjects.
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T t) found.Add(t);
			return found.ToArray();
		}

		// The copy: every object and component of the hierarchy, fields copied, references inside it pointing at the copies;
		// Awake runs (in a load batch) once all is copied
		static Object Clone(Object original, Transform parent, bool place, Vector3 position, Quaternion rotation)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null)
			{
				Object copy = (Object)original.MemberwiseClone();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Engine.BeginLoad();
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CopyTree(src, map);
			root.name = src.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, map, pair.Key.GetType());
			if (parent != null) root.transform.SetParent(parent, false);
			if (place)
			{
				root.transform.position = position;
				root.transform.localRotation = parent == null ? rotation : Quaternion.Inverse(parent.rotation) * rotation;
			}
			Engine.EndLoad();
			return map[original];
		}

		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			go.activeSelfFlag = src.activeSelfFlag;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (Component c in src.components.ToArray())
			{
				if (c is Transform) continue;
				Component copy = go.AddComponent(c.GetType());
				if (c is Behaviour b) ((Behaviour)copy).enabledFlag = b.enabledFlag;
				map[c] = copy;
			}
			foreach (Transform child in src.transform.children.ToArray())
				CopyTree(child.gameObject, map).transform.Attach(go.transform);
			return go;
		}

		// Copies the fields of the game's (and stand-ins') own classes, not the engine's bookkeeping
		static void CopyFields(object src, object dst, Dictionary<Object, Object> map, Type type, int depth = 0)
		{
			// Private fields are copied here even without [SerializeField]. Unity's Instantiate
			// copies only serialized fields (public or [SerializeField]) and leaves other private
			// fields as the new instance initialised them.
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly && Copyable(f.FieldType))
						f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
		}

		// What Unity serializes: plain values, Unity objects, lists/arrays of those and [Serializable] classes of the game
		static bool Copyable(Type t)
		{
			if (typeof(Object).IsAssignableFrom(t) || t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Copyable(t.GetElementType());
			if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && Copyable(t.GetGenericArguments()[0]);
			return t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly;
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
		{
			// A null field or element holding a [Serializable] class of the game stays null here.
			// Unity's serializer puts a new instance in its place.
			if (v == null) return null;
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			Type t = v.GetType();
			if (t.IsValueType || v is string) return v;
			if (v is Array a)
			{
				Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map, depth), i);
				return copy;
			}
			if (v is IList list)
			{
				IList copy = (IList)Activator.CreateInstance(t);
				foreach (object item in list) copy.Add(CopyValue(item, map, depth));
				return copy;
			}
			// Unity stops nesting at depth 7
			if (depth >= 7) return null;
			object obj = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
			CopyFields(v, obj, map, t, depth + 1);
			return obj;
		}
	}
}
