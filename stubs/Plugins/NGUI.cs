// Stand-in for NGUI's widgets, tween and NGUITools: they hold their values and print what changes on screen.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;

	protected static void show(string line)
	{
		if (!EngineHost.Building)
		{
			EngineHost.Output.WriteLine(line);
		}
	}
}

public class UILabel : UIWidget
{
	public Font trueTypeFont;
	private string mText = "";

	public string text
	{
		get { return mText; }
		set
		{
			if (value != mText)
			{
				mText = value;
				show("label " + gameObject.name + ": " + value);
			}
		}
	}
}

public class UISprite : UIWidget
{
	public float fillAmount = 1f;
	private string mSpriteName = "";
	private bool visible;

	public string spriteName
	{
		get { return mSpriteName; }
		set
		{
			if (value != mSpriteName)
			{
				mSpriteName = value;
				show("sprite " + gameObject.name + ": " + value);
			}
		}
	}

	// Only the sprite's own enabled flag shows or hides it (its state at first activation is not printed);
	// a panel's activation is printed by NGUITools.
	void Awake()
	{
		visible = enabled;
	}

	void OnEnable()
	{
		setVisible(true);
	}

	void OnDisable()
	{
		if (!enabled)
		{
			setVisible(false);
		}
	}

	private void setVisible(bool value)
	{
		if (value != visible)
		{
			visible = value;
			show("sprite " + gameObject.name + (value ? " shown" : " hidden"));
		}
	}
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIToggle : MonoBehaviour
{
	public bool value;
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UIButton : MonoBehaviour
{
	public string normalSprite;
}

// Fades its value from 'from' to 'to' over 'duration' seconds of real time, then disables itself.
public class TweenAlpha : MonoBehaviour
{
	public float from = 1f;
	public float to = 1f;
	public float duration = 1f;
	public float value = 1f;
	private float factor;

	public void ResetToBeginning()
	{
		factor = 0f;
		value = from;
	}

	public void PlayForward()
	{
		enabled = true;
	}

	void Update()
	{
		factor = Mathf.Clamp01(factor + Time.unscaledDeltaTime / duration);
		value = Mathf.Lerp(from, to, factor);
		if (factor >= 1f)
		{
			enabled = false;
		}
	}
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		if (go.activeSelf != state && !EngineHost.Building)
		{
			EngineHost.Output.WriteLine("panel " + go.name + (state ? " shown" : " hidden"));
		}
		go.SetActive(state);
	}
}
