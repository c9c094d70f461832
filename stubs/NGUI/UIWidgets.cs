// Stand-in for the NGUI library: the widgets and the panel (what the scripts read and set on them).
using System;
using UnityEngine;

/// <summary>
/// Base of widgets and panels: something with an alpha (what TweenAlpha animates).
/// </summary>
public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}

/// <summary>
/// A widget holds its colour, depth and size. onChange fires when the size changes.
/// </summary>
[StandIn]
public class UIWidget : UIRect
{
	public delegate void OnDimensionsChanged ();

	public OnDimensionsChanged onChange;

	Color mColor = new Color (1f, 1f, 1f, 1f);
	int mDepth = 0;
	int mWidth = 100;
	int mHeight = 100;

	public Color color {
		get { return mColor; }
		set { mColor = value; }
	}

	public override float alpha {
		get { return mColor.a; }
		set {
			Color c = mColor;
			c.a = value;
			mColor = c;
		}
	}

	public int depth {
		get { return mDepth; }
		set { mDepth = value; }
	}

	public int width {
		get { return mWidth; }
		set { SetDimensions (value, mHeight); }
	}

	public int height {
		get { return mHeight; }
		set { SetDimensions (mWidth, value); }
	}

	void SetDimensions (int w, int h)
	{
		if (w == mWidth && h == mHeight) {
			return;
		}
		mWidth = w;
		mHeight = h;
		if (onChange != null) {
			onChange ();
		}
	}

	/// <summary>There is no art to measure, so the size stays as it is.</summary>
	public virtual void MakePixelPerfect ()
	{
	}
}

/// <summary>
/// Base of the sprite widgets: the fill amount, kept between 0 and 1 as NGUI does.
/// </summary>
public abstract class UIBasicSprite : UIWidget
{
	float mFillAmount = 1f;

	public float fillAmount {
		get { return mFillAmount; }
		set { mFillAmount = Math.Clamp (value, 0f, 1f); }
	}
}

[StandIn]
public class UI2DSprite : UIBasicSprite
{
	Sprite mSprite;

	public Sprite sprite2D {
		get { return mSprite; }
		set { mSprite = value; }
	}
}

[StandIn]
public class UITexture : UIBasicSprite
{
	Texture mTexture;

	public Texture mainTexture {
		get { return mTexture; }
		set { mTexture = value; }
	}
}

[StandIn]
public class UILabel : UIWidget
{
	string mText = "";

	public string text {
		get { return mText; }
		set { mText = value ?? ""; }
	}
}

[StandIn]
public class UIPanel : UIRect
{
	float mAlpha = 1f;

	public override float alpha {
		get { return mAlpha; }
		set { mAlpha = Math.Clamp (value, 0f, 1f); }
	}
}
