// Stand-in for NGUI's UIScrollView, UIGrid, UIInput, UIButtonMessage and UICamera.
using UnityEngine;

// No dragging headless: positions stay where the scene put them
public class UIScrollView : MonoBehaviour
{
	public float scrollWheelFactor = 0.25f;

	public void ResetPosition() { }

	public void SetDragAmount(float x, float y, bool updateScrollbars) { }
}

// Lays active children out in cells, in child order; enabling it repositions on the next frame
public class UIGrid : MonoBehaviour
{
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	public void Update()
	{
		Reposition();
		enabled = false;
	}

	public void Reposition()
	{
		int n = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeSelf) continue;
			int line = maxPerLine > 0 ? n / maxPerLine : 0;
			int pos = maxPerLine > 0 ? n % maxPerLine : n;
			float x = pos * cellWidth;
			float y = -line * cellHeight;
			t.localPosition = new Vector3(x, y, t.localPosition.z);
			n++;
		}
	}
}

public class UIInput : MonoBehaviour
{
	public string value = "";
}

// A click sends functionName to target (its own object when none)
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	public void OnClick()
	{
		if (!enabled || string.IsNullOrEmpty(functionName)) return;
		(target != null ? target : gameObject).SendMessage(functionName, SendMessageOptions.DontRequireReceiver);
	}
}

public class UICamera : MonoBehaviour
{
	public bool useMouse = true;
	public bool useTouch = true;
}
