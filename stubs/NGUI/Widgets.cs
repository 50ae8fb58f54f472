// Stand-in for NGUI's widgets (UIRect, UIWidget, UILabel, UISprite, UI2DSprite, UITexture, UIPanel): plain values, no drawing.
using System;
using UnityEngine;

// Anything with an alpha (widgets and panels); TweenAlpha drives it
public class UIRect : MonoBehaviour
{
	public virtual float alpha { get; set; } = 1f;
}

public class UIWidget : UIRect
{
	public Color color = new Color(1f, 1f, 1f, 1f);

	public override float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	public void SetDimensions(int w, int h)
	{
	}
}

// The headless "screen": with Echo on, every new text is printed as "[object name] text"
public class UILabel : UIWidget
{
	public static bool Echo;

	public Color effectColor = new Color(0f, 0f, 0f, 1f);
	string mText = "";

	public string text
	{
		get { return mText; }
		set
		{
			value = value ?? "";
			if (mText == value) return;
			mText = value;
			if (Echo) Console.WriteLine("[" + gameObject.name + "] " + value);
		}
	}
}

public class UISprite : UIWidget
{
	public float fillAmount = 1f;
	public Color gradientTop = new Color(1f, 1f, 1f, 1f);
	public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f, 1f);
}

public class UI2DSprite : UIWidget
{
	public Sprite sprite2D;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIPanel : UIRect
{
	public Vector2 clipOffset;
}
