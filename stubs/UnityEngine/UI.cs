// Stand-in for Unity's UI (UnityEngine.UI: Graphic, Image, RawImage, Text, Button, CanvasScaler) and UnityEvent.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		List<UnityAction> listeners = new List<UnityAction>();

		/// <summary>
		/// Listeners are kept but never called, since this stub lacks the Invoke method of Unity's
		/// UnityEvent.
		/// </summary>
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;

		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class RawImage : Graphic
	{
		public Texture texture;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Button : MonoBehaviour
	{
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class CanvasScaler : MonoBehaviour
	{
		public Vector2 referenceResolution = new Vector2(800f, 600f);
	}
}
