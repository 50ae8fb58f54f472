// Stand-in for NGUI's UITweener and the tweens the game uses (position, scale, alpha, color); they run on unscaled time.
using System;
using System.Collections.Generic;
using UnityEngine;

// Plays once from `from` to `to` over `duration` after `delay`; at the end the value is exact, the tween disables itself and
// the finished callbacks run
public abstract class UITweener : MonoBehaviour
{
	public float delay;
	public float duration = 1f;

	List<Action> mOnFinished = new List<Action>();
	float mFactor;
	float mWaited;
	bool mStarted;
	bool mForward = true;

	// Like NGUI, the same callback is kept once
	public void AddOnFinished(Action callback)
	{
		if (!mOnFinished.Contains(callback)) mOnFinished.Add(callback);
	}

	public void PlayForward()
	{
		Play(true);
	}

	public void Play(bool forward)
	{
		mForward = forward;
		if (!enabled)
		{
			enabled = true;
			mStarted = false;
		}
	}

	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mForward ? 0f : 1f;
		Sample(mFactor);
	}

	public void Update()
	{
		float dt = Time.unscaledDeltaTime;
		if (!mStarted)
		{
			// the frame it starts counts as time zero
			mStarted = true;
			mWaited = 0f;
			dt = 0f;
		}
		if (mWaited < delay)
		{
			mWaited += dt;
			if (mWaited < delay) return;
			dt = mWaited - delay;
		}
		float step = duration > 0f ? dt / duration : 1f;
		mFactor += mForward ? step : -step;
		bool done = mForward ? mFactor >= 1f : mFactor <= 0f;
		if (!done)
		{
			Sample(mFactor);
			return;
		}
		mFactor = mForward ? 1f : 0f;
		Sample(mFactor);
		enabled = false;
		foreach (Action callback in mOnFinished.ToArray()) callback();
	}

	// Sets the value for a factor in 0..1 (exactly from at 0, exactly to at 1)
	protected abstract void Sample(float f);

	protected static float Mix(float a, float b, float f)
	{
		return a * (1f - f) + b * f;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float f)
	{
		transform.localPosition = from * (1f - f) + to * f;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1f, 1f, 1f);
	public Vector3 to = new Vector3(1f, 1f, 1f);

	protected override void Sample(float f)
	{
		transform.localScale = from * (1f - f) + to * f;
	}
}

// Alpha of the widget or panel on the same object
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void Sample(float f)
	{
		UIRect rect = GetComponent<UIRect>();
		if (rect != null) rect.alpha = Mix(from, to, f);
	}
}

// Color of the widget on the same object
public class TweenColor : UITweener
{
	public Color from = new Color(1f, 1f, 1f, 1f);
	public Color to = new Color(1f, 1f, 1f, 1f);

	protected override void Sample(float f)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.color = new Color(Mix(from.r, to.r, f), Mix(from.g, to.g, f), Mix(from.b, to.b, f), Mix(from.a, to.a, f));
	}
}
