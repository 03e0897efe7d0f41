// Stand-in for NGUI's event wiring and interactive controls (EventDelegate, UIEventListener, UIWidgetContainer,
// UIButtonColor, UIButton, UIProgressBar, UISlider, UIScrollBar, UIInput): the delegates run when the engine
// stand-in delivers the messages a tap sends (OnPress, OnClick); NGUIClick sends them.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>A callback kept in a list (onClick, onChange, onSubmit, onFinished): a C# delegate, or a
/// target component and method name set in a prefab.</summary>
[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	Callback mCallback;

	public EventDelegate() { }

	public EventDelegate(Callback call)
	{
		mCallback = call;
	}

	/// <summary>Runs the callback, or the named method on the target.</summary>
	public bool Execute()
	{
		if (mCallback != null)
		{
			mCallback();
			return true;
		}
		if (mTarget != null && !string.IsNullOrEmpty(mMethodName))
		{
			MethodInfo m = null;
			for (Type t = mTarget.GetType(); t != null && m == null; t = t.BaseType)
				m = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			if (m == null)
			{
				Debug.LogError("EventDelegate: " + mTarget.GetType().Name + " has no method " + mMethodName + "()");
				return false;
			}
			m.Invoke(mTarget, null);
			return true;
		}
		return false;
	}

	/// <summary>Runs every delegate of the list in order; delegates added or removed meanwhile are seen.</summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; )
		{
			EventDelegate del = list[i];
			if (del != null) del.Execute();
			if (i >= list.Count) break;
			if (list[i] != del) continue;
			++i;
		}
	}

	/// <summary>Appends the callback unless the list already holds it.</summary>
	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		foreach (EventDelegate d in list)
			if (d != null && d.mCallback != null && d.mCallback.Equals(callback)) return d;
		EventDelegate del = new EventDelegate(callback);
		list.Add(del);
		return del;
	}

	/// <summary>Makes the callback the list's only entry.</summary>
	internal static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		list.Clear();
		EventDelegate del = new EventDelegate(callback);
		list.Add(del);
		return del;
	}
}

/// <summary>Per-object event hooks: onClick / onPress run when the object is tapped.</summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);

	public VoidDelegate onClick;
	public BoolDelegate onPress;

	void OnClick()
	{
		if (onClick != null) onClick(gameObject);
	}

	void OnPress(bool isPressed)
	{
		if (onPress != null) onPress(gameObject, isPressed);
	}

	/// <summary>The object's listener, added on first use.</summary>
	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}

/// <summary>Base of NGUI's interactive controls.</summary>
public class UIWidgetContainer : MonoBehaviour
{
}

/// <summary>A control that can be switched off; a switched-off control takes no taps.</summary>
public class UIButtonColor : UIWidgetContainer
{
	[SerializeField] protected bool mIsEnabled = true;

	/// <summary>Whether taps reach the object (NGUI turns its collider on and off).</summary>
	internal bool acceptsTouch { get { return mIsEnabled; } }

	public virtual bool isEnabled
	{
		get { return enabled && mIsEnabled; }
		set { mIsEnabled = value; }
	}
}

/// <summary>A button: runs its onClick list when tapped; normalSprite is the sprite it shows.</summary>
public class UIButton : UIButtonColor
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	[SerializeField] protected string mNormalSprite;

	/// <summary>The idle sprite; setting it also shows it on the object's UISprite.</summary>
	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			UISprite sprite = GetComponent<UISprite>();
			if (sprite != null) sprite.spriteName = value;
		}
	}

	void OnClick()
	{
		if (isEnabled) EventDelegate.Execute(onClick);
	}
}

/// <summary>A bar with a value from 0 to 1; onChange runs when the value changes.</summary>
public class UIProgressBar : UIWidgetContainer
{
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] protected float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (mValue == v) return;
			mValue = v;
			EventDelegate.Execute(onChange);
		}
	}
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UISlider
{
}

/// <summary>A text field: value is the typed text, shown on its label (the label's first text is the
/// placeholder shown while the value is empty); onSubmit runs when typing is confirmed.</summary>
public class UIInput : MonoBehaviour
{
	public UILabel label;
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	[SerializeField] protected string mValue = "";
	[NonSerialized] string mDefaultText;
	[NonSerialized] bool mDoInit = true;

	void Start()
	{
		Init();
	}

	void Init()
	{
		if (!mDoInit || label == null) return;
		mDoInit = false;
		mDefaultText = label.text;
		if (!string.IsNullOrEmpty(mValue)) label.text = mValue;
	}

	public string value
	{
		get
		{
			Init();
			return mValue;
		}
		set
		{
			Init();
			mValue = value ?? "";
			if (label != null) label.text = string.IsNullOrEmpty(mValue) ? mDefaultText : mValue;
		}
	}

	/// <summary>Confirms the typed text (the keyboard's done key).</summary>
	internal void Submit()
	{
		EventDelegate.Execute(onSubmit);
	}
}
