// Stand-in for NGUI's widgets, buttons, event delegates, tween and NGUITools: they hold their values and print what changes on screen.
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;

	internal static void show(string line)
	{
		if (!EngineHost.Building)
		{
			EngineHost.Output.WriteLine(line);
		}
	}
}

public class UILabel : UIWidget
{
	private Font mFont;
	private string mText = "";

	public Font trueTypeFont
	{
		get { return mFont; }
		set
		{
			mFont = value;
			show("label " + gameObject.name + " font: " + value.name);
		}
	}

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

// A tap (OnClick, as NGUI's camera sends it) flips the box and runs onChange.
public class UIToggle : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();
	private bool mValue;
	private bool shown;

	// The first value set is printed too: it is what the control shows.
	public bool value
	{
		get { return mValue; }
		set
		{
			if (value != mValue || !shown)
			{
				mValue = value;
				shown = true;
				UIWidget.show("toggle " + gameObject.name + ": " + (value ? "on" : "off"));
			}
		}
	}

	void OnClick()
	{
		value = !value;
		EventDelegate.Execute(onChange);
	}
}

public class UISlider : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();
	private float mValue;
	private bool shown;

	// The first value set is printed too: it is what the control shows.
	public float value
	{
		get { return mValue; }
		set
		{
			if (value != mValue || !shown)
			{
				mValue = value;
				shown = true;
				UIWidget.show("slider " + gameObject.name + ": " + value.ToString(CultureInfo.InvariantCulture));
			}
		}
	}

	// Host input: the player drags the thumb to a value from 0 to 1.
	public void drag(float to)
	{
		value = Mathf.Clamp01(to);
		EventDelegate.Execute(onChange);
	}
}

// OnClick is sent by the host's tap as NGUI's camera sends it; a switched-off collider takes no taps.
public class UIButton : MonoBehaviour
{
	public string normalSprite;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick()
	{
		Collider c = GetComponent<Collider>();
		if (c == null || c.enabled)
		{
			EventDelegate.Execute(onClick);
		}
	}
}

// Stand-in for NGUI's EventDelegate: calls a public method of a script with the current values of its parameters' fields.
public class EventDelegate
{
	public class Parameter
	{
		public Object obj;
		public string field;

		public Parameter(Object obj, string field)
		{
			this.obj = obj;
			this.field = field;
		}

		public object value
		{
			get { return obj.GetType().GetField(this.field).GetValue(obj); }
		}
	}

	public MonoBehaviour target;
	public string methodName;
	public Parameter[] parameters;

	public EventDelegate(MonoBehaviour target, string methodName, params Parameter[] parameters)
	{
		this.target = target;
		this.methodName = methodName;
		this.parameters = parameters;
	}

	public void Execute()
	{
		object[] args = System.Array.ConvertAll(parameters, p => p.value);
		target.GetType().GetMethod(methodName).Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray())
		{
			d.Execute();
		}
	}
}

// Runs for 'duration' seconds of real time, then disables itself.
public class TweenAlpha : MonoBehaviour
{
	public float from = 1f;
	public float to = 1f;
	public float duration = 1f;
	private float factor;

	public void ResetToBeginning()
	{
		factor = 0f;
	}

	public void PlayForward()
	{
		enabled = true;
	}

	void Update()
	{
		factor = Mathf.Clamp01(factor + Time.unscaledDeltaTime / duration);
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
