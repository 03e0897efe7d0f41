// Stand-in only (not part of NGUI): plays the part of NGUI's UICamera for the start and the tests, which
// have no touch screen. Click sends what a tap sends to the tapped object (OnPress true, OnPress false,
// OnClick), so its UIEventListener, its UIButton's onClick EventDelegates and its components' OnClick run.
// Type enters text into a UIInput and confirms it, or drags a slider to a value (0..1).
using UnityEngine;

public static class NGUIClick
{
	/// <summary>Taps the object. A hidden object, or one whose button is switched off, takes no tap.</summary>
	public static void Click(GameObject go)
	{
		if (go == null)
		{
			Debug.LogWarning("NGUIClick.Click: no object");
			return;
		}
		if (!go.activeInHierarchy)
		{
			Debug.LogWarning("NGUIClick.Click: " + go.name + " is not active");
			return;
		}
		UIButtonColor button = go.GetComponent<UIButtonColor>();
		if (button != null && !button.acceptsTouch)
		{
			Debug.LogWarning("NGUIClick.Click: " + go.name + " is switched off");
			return;
		}
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>Types text into the object's UIInput (its value and its label) and confirms it (onSubmit).</summary>
	public static void Type(GameObject go, string text)
	{
		UIInput input = go != null ? go.GetComponent<UIInput>() : null;
		UIProgressBar bar = go != null && input == null ? go.GetComponent<UIProgressBar>() : null;
		if (bar != null && float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float v))
		{
			bar.value = v;   // a slider dragged to the value (0..1)
			return;
		}
		if (input == null)
		{
			Debug.LogWarning("NGUIClick.Type: " + (go != null ? go.name : "no object") + " has no UIInput");
			return;
		}
		input.value = text;
		input.Submit();
	}
}
