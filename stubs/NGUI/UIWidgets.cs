// Stand-in for NGUI's widgets and panels (UIRect, UIWidget, UIBasicSprite, UISprite, UITexture, UILabel, UIPanel):
// components that hold their values (text, sprite name, colour, alpha, depth, size, fill) and draw nothing.
// Serialized fields keep NGUI's m-prefixed names so a prefab's JSON can set them.
using UnityEngine;

/// <summary>Base of widgets and panels: holds an alpha.</summary>
public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}

/// <summary>A rectangle with colour, depth and size.</summary>
public class UIWidget : UIRect
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth = 0;
	[SerializeField] protected Shader mShader;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public override float alpha
	{
		get { return mColor.a; }
		set { Color c = mColor; c.a = value; mColor = c; }
	}

	public Pivot pivot
	{
		get { return mPivot; }
		set { mPivot = value; }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	/// <summary>Width in pixels; like NGUI, never below 2.</summary>
	public int width
	{
		get { return mWidth; }
		set { mWidth = value < 2 ? 2 : value; }
	}

	public int height
	{
		get { return mHeight; }
		set { mHeight = value < 2 ? 2 : value; }
	}

	/// <summary>A plain widget has no texture of its own; UITexture keeps one.</summary>
	public virtual Texture mainTexture
	{
		get { return null; }
		set { }
	}

	public virtual Shader shader
	{
		get { return mShader; }
		set { mShader = value; }
	}
}

/// <summary>Common base of sprites and textures: holds the fill amount.</summary>
public abstract class UIBasicSprite : UIWidget
{
	[SerializeField] protected float mFillAmount = 1f;

	/// <summary>Filled part, clamped to 0..1.</summary>
	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}

/// <summary>A sprite from an atlas, named by spriteName.</summary>
public class UISprite : UIBasicSprite
{
	[SerializeField] protected string mSpriteName;

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}
}

/// <summary>A widget showing one texture.</summary>
public class UITexture : UIBasicSprite
{
	[SerializeField] protected Texture mTexture;

	public override Texture mainTexture
	{
		get { return mTexture; }
		set { mTexture = value; }
	}
}

/// <summary>A text widget.</summary>
public class UILabel : UIWidget
{
	[SerializeField] protected string mText = "";
	[SerializeField] protected int mFontSize = 16;

	/// <summary>The label's text; null is kept as an empty string.</summary>
	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}

	public int fontSize
	{
		get { return mFontSize; }
		set { mFontSize = value; }
	}

	/// <summary>Loads this label's settings (font size, region) into NGUIText for measuring.</summary>
	public void UpdateNGUIText()
	{
		NGUIText.fontSize = mFontSize;
		NGUIText.regionWidth = mWidth;
	}

	/// <summary>Printed size of the label's text (plain measure: characters x font size).</summary>
	public Vector2 TextLength
	{
		get
		{
			UpdateNGUIText();
			NGUIText.Update();
			return NGUIText.CalculatePrintedSize(mText);
		}
	}
}

/// <summary>A panel: draw order of its widgets. Nothing is drawn.</summary>
public class UIPanel : UIRect
{
	[SerializeField] protected float mAlpha = 1f;
	[SerializeField] protected int mDepth = 0;
	[SerializeField] protected int mSortingOrder = 0;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public int sortingOrder
	{
		get { return mSortingOrder; }
		set { mSortingOrder = value; }
	}

	/// <summary>Rebuilds the draw calls; nothing to rebuild here.</summary>
	public void Refresh()
	{
	}
}
