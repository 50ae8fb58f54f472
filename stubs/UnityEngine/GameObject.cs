// Stand-in for Unity's GameObject, Component, Transform and RectTransform: the hierarchy, active state, components, SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool keepOnLoad;
		Transform trans;

		// A RectTransform in the types replaces the Transform, like Unity
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			trans = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			trans.gameObject = this;
			trans.name = name;
			this.components.Add(trans);
			Engine.objects.Add(this);
			foreach (Type t in components)
				if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
		}

		public GameObject() : this("New Game Object") { }

		public Transform transform { get { return trans; } }
		public bool activeSelf { get { return activeSelfFlag; } }

		public bool activeInHierarchy
		{
			get { return activeSelfFlag && !destroyed && (trans.parent == null || trans.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value == activeSelfFlag) return;
			bool before = activeInHierarchy;
			activeSelfFlag = value;
			Engine.ActiveChanged(this, before);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		// Awake/OnEnable at once on an active object, or at the end of the load batch
		public Component AddComponent(Type type)
		{
			// A RectTransform replaces the Transform, like Unity
			if (type == typeof(RectTransform) && !(trans is RectTransform))
			{
				Transform old = trans;
				trans = new RectTransform();
				trans.gameObject = this;
				components[components.IndexOf(old)] = trans;
				trans.TakePlace(old);
				return trans;
			}
			// Any [RequireComponent] attribute on the added type adds nothing here. Unity adds the
			// components such an attribute names before the script itself.
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b) Engine.Added(b);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t) return t;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T t) found.Add(t);
			return found.ToArray();
		}

		// Depth first from this object; inactive objects only when asked
		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			if (!includeInactive && !activeInHierarchy) return default(T);
			T found = GetComponent<T>();
			if (found != null) return found;
			foreach (Transform child in trans.children)
			{
				found = child.gameObject.GetComponentInChildren<T>(includeInactive);
				if (found != null) return found;
			}
			return default(T);
		}

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		// Calls the method of that name (public or not, with no argument or one) on every script; none on an inactive object
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (Component c in components.ToArray())
					if (c is MonoBehaviour b && b.Message(methodName, value)) received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject
		{
			get { return go; }
			internal set { go = value; }
		}

		public Transform transform { get { return go.transform; } }

		public override string name
		{
			get { return go != null ? go.name : base.name; }
			set { if (go != null) go.name = value; else base.name = value; }
		}

		public T GetComponent<T>() { return go.GetComponent<T>(); }
	}

	// Position, rotation and scale relative to the parent; the world values follow the parents
	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform par;

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return par; }
			set { SetParent(value, true); }
		}

		public Transform root { get { return par == null ? this : par.root; } }
		public int childCount { get { return children.Count; } }
		/// <summary>
		/// An index out of range throws the List's ArgumentOutOfRangeException here, while Unity
		/// throws a UnityException ("Transform child out of bounds").
		/// </summary>
		public Transform GetChild(int index) { return children[index]; }

		public Quaternion rotation { get { return par == null ? localRotation : par.rotation * localRotation; } }
		/// <summary>
		/// This is internal in the stub, while Unity's Transform.lossyScale is public, so game code
		/// can't read it here.
		/// </summary>
		internal Vector3 lossyScale { get { return par == null ? localScale : Vector3.Scale(par.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return par == null ? localPosition : par.position + par.rotation * Vector3.Scale(par.lossyScale, localPosition); }
			set { localPosition = par == null ? value : Unscale(Quaternion.Inverse(par.rotation) * (value - par.position), par.lossyScale); }
		}

		static Vector3 Unscale(Vector3 v, Vector3 s)
		{
			return new Vector3(s.x != 0f ? v.x / s.x : 0f, s.y != 0f ? v.y / s.y : 0f, s.z != 0f ? v.z / s.z : 0f);
		}

		public void SetParent(Transform newParent) { SetParent(newParent, true); }

		// Keeps the world position, rotation and scale when asked, like Unity
		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			Vector3 scale = lossyScale;
			bool before = gameObject.activeInHierarchy;
			Attach(newParent);
			if (worldPositionStays)
			{
				position = pos;
				localRotation = par == null ? rot : Quaternion.Inverse(par.rotation) * rot;
				localScale = par == null ? scale : Unscale(scale, par.lossyScale);
			}
			Engine.ActiveChanged(gameObject, before);
		}

		// Takes the old transform's place in the hierarchy, with its values
		internal void TakePlace(Transform old)
		{
			localPosition = old.localPosition;
			localRotation = old.localRotation;
			localScale = old.localScale;
			par = old.par;
			if (par != null) par.children[par.children.IndexOf(old)] = this;
			children = old.children;
			foreach (Transform c in children) c.par = this;
		}

		internal void Attach(Transform newParent)
		{
			if (par != null) par.children.Remove(this);
			par = newParent;
			if (par != null) par.children.Add(this);
		}
	}

	// The UI transform; anchored positions are the local position here
	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition
		{
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}

		public Vector3 anchoredPosition3D
		{
			get { return localPosition; }
			set { localPosition = value; }
		}
	}
}
