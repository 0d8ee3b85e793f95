// Stand-in for NGUI (not available here): widgets, labels, panels and buttons, without art.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;
	int builtWidth = 100;
	int builtHeight = 100;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	public Vector2 localSize
	{
		get { return new Vector2(width, height); }
	}

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}

	// The size the widget had when its level was built stands for its art's own size.
	internal override void Built()
	{
		builtWidth = width;
		builtHeight = height;
	}

	public void MakePixelPerfect()
	{
		width = builtWidth;
		height = builtHeight;
	}
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UI2DSprite : UIWidget
{
	public Sprite sprite2D;
}

public class UILabel : UIWidget
{
	public string text;
	public UIFont bitmapFont;
	public int fontSize;
}

public class UIFont : MonoBehaviour
{
}

public class UIPanel : MonoBehaviour
{
}

public class UIButtonColor : MonoBehaviour
{
	public enum State
	{
		Normal,
		Hover,
		Pressed,
		Disabled
	}

	// The state only tints the button's art, and there is none here.
	public void SetState(State state, bool instant)
	{
	}
}

public class UIButton : UIButtonColor
{
	public bool isEnabled = true;
	public string pressedSprite;
	public System.Action onClick;
	string normal;

	public string normalSprite
	{
		get { return normal; }
		set
		{
			normal = value;
			UISprite sprite = GetComponent<UISprite>();
			if (sprite != null)
			{
				sprite.spriteName = value;
			}
		}
	}
}
