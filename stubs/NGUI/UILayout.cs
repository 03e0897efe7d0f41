// Stand-in for NGUI's layout and scrolling components (UIScrollView, UIDragScrollView, UIGrid, SpringPanel):
// layout calls change nothing visible; SpringPanel moves its object to the target on the frame loop.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	/// <summary>This game's NGUI addition: when on, scrolling stops at minPosition / maxPosition.
	/// Kept as set; nothing scrolls here.</summary>
	public bool enableEdgeLimit;
	public Vector3 minPosition;
	public Vector3 maxPosition;

	/// <summary>Scrolls back to the start; nothing is drawn, so nothing moves.</summary>
	public void ResetPosition()
	{
	}
}

/// <summary>Lets drags on its object scroll the view; there are no drags here.</summary>
public class UIDragScrollView : MonoBehaviour
{
}

public class UIGrid : UIWidgetContainer
{
	/// <summary>Lays out the children; nothing is drawn, so nothing moves.</summary>
	public void Reposition()
	{
	}
}

/// <summary>Springs its object's local position towards target, then switches itself off.</summary>
public class SpringPanel : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
	public float strength = 10f;

	void Update()
	{
		Vector3 before = transform.localPosition;
		float t = 1f - Mathf.Exp(-strength * EngineLoop.FixedStep); // real time, like NGUI's springs
		Vector3 after = before + (target - before) * t;
		Vector3 left = target - after;
		if (left.x * left.x + left.y * left.y + left.z * left.z < 0.01f)
		{
			after = target;
			enabled = false;
		}
		transform.localPosition = after;
	}
}
