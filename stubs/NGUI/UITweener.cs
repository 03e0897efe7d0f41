// Stand-in for NGUI's tweens (UITweener, TweenPosition, TweenScale, TweenRotation, TweenAlpha, TweenHeight):
// an enabled tween advances on the frame loop (its Update), reaches its end value after `duration`,
// switches itself off and runs its onFinished callbacks.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	/// <summary>Once stops at the end; Loop starts over; PingPong turns back at each end.</summary>
	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	/// <summary>Maps the time factor to the value factor; none means linear.</summary>
	public AnimationCurve animationCurve;
	public Style style = Style.Once;
	public float delay = 0f;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	// Play state: not copied by Instantiate.
	[System.NonSerialized] float mFactor = 0f;
	[System.NonSerialized] int mDirection = 1;
	[System.NonSerialized] bool mStarted = false;
	[System.NonSerialized] float mDelayLeft = 0f;

	/// <summary>Current time factor, 0 (from) to 1 (to).</summary>
	internal float tweenFactor { get { return mFactor; } }

	void Update()
	{
		// Like NGUI's tweens, real time: they go on while the game is paused (Time.timeScale 0).
		float delta = EngineLoop.FixedStep;
		if (!mStarted)
		{
			mStarted = true;
			mDelayLeft = delay;
		}
		if (mDelayLeft > 0f)
		{
			mDelayLeft -= delta;
			if (mDelayLeft > 0f) return;
			delta = -mDelayLeft;
			mDelayLeft = 0f;
		}

		mFactor += (duration > 0f ? delta / duration : 1f) * mDirection;

		if (style == Style.Loop)
		{
			if (mFactor > 1f || mFactor < 0f) mFactor -= Mathf.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f)
			{
				mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
				mDirection = -mDirection;
			}
			else if (mFactor < 0f)
			{
				mFactor = -mFactor;
				mFactor -= Mathf.Floor(mFactor);
				mDirection = -mDirection;
			}
		}

		if (style == Style.Once && (duration <= 0f || mFactor >= 1f || mFactor <= 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
		else
		{
			Sample(mFactor, false);
		}
	}

	/// <summary>Applies the value at the given time factor.</summary>
	void Sample(float factor, bool isFinished)
	{
		float val = Mathf.Clamp01(factor);
		if (animationCurve != null && animationCurve.keys != null && animationCurve.keys.Length > 0) val = animationCurve.Evaluate(val);
		OnUpdate(val, isFinished);
	}

	/// <summary>Sets the value for factor f (0 = from, 1 = to).</summary>
	protected abstract void OnUpdate(float f, bool isFinished);

	/// <summary>Plays towards `to` (forward) or back towards `from`.</summary>
	public void Play(bool forward)
	{
		mDirection = forward ? 1 : -1;
		if (!enabled)
		{
			enabled = true;
			mStarted = false;
		}
	}

	public void PlayForward()
	{
		Play(true);
	}

	public void PlayReverse()
	{
		Play(false);
	}

	/// <summary>Goes back to the start of the current direction and shows that value.</summary>
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mDirection < 0 ? 1f : 0f;
		Sample(mFactor, false);
	}

	public void AddOnFinished(EventDelegate.Callback del)
	{
		EventDelegate.Add(onFinished, del);
	}

	public void SetOnFinished(EventDelegate.Callback del)
	{
		EventDelegate.Set(onFinished, del);
	}
}

/// <summary>Tweens the local position.</summary>
public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float f, bool isFinished)
	{
		transform.localPosition = from * (1f - f) + to * f;
	}
}

/// <summary>Tweens the local scale.</summary>
public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float f, bool isFinished)
	{
		transform.localScale = from * (1f - f) + to * f;
	}
}

/// <summary>Tweens the local rotation through Euler angles.</summary>
public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float f, bool isFinished)
	{
		transform.localRotation = Quaternion.Euler(from * (1f - f) + to * f);
	}
}

/// <summary>Tweens the alpha of the object's widget or panel.</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float f, bool isFinished)
	{
		UIRect rect = GetComponent<UIRect>();
		if (rect == null) rect = GetComponentInChildren<UIRect>();
		if (rect != null) rect.alpha = from * (1f - f) + to * f;
	}
}

/// <summary>Tweens the height of the object's widget.</summary>
public class TweenHeight : UITweener
{
	public int from = 100;
	public int to = 100;

	protected override void OnUpdate(float f, bool isFinished)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.height = Mathf.RoundToInt(from * (1f - f) + to * f);
	}
}
