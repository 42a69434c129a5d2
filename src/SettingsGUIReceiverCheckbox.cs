/*
 * Checkbox control for one setting that maps a 0/1 value onto an NGUI UIToggle, optionally
 * inverted. A click should call toggleCheckBox, which flips the tracked state and sends the
 * resulting 0 or 1 to the parent receiver. The parent is found on the direct transform parent in
 * Awake. Changes are ignored until one of the init overloads has run.
 */
using UnityEngine;

public class SettingsGUIReceiverCheckbox : MonoBehaviour, SettingsGUIReceiver
{
	/// <summary>
	/// When true, a stored 1 shows unchecked and a stored 0 shows checked.
	/// </summary>
	public bool reverseCheckbox;
	
	private UIToggle toggle;
	/// <summary>
	/// Tracked state. toggleCheckBox flips this field rather than reading the toggle, so it must
	/// stay in step with toggle.value through toggleCheckbox(bool).
	/// </summary>
	private bool checkBoxActive;
	private SettingsGUIReceiverParent parentReceiver;
	private bool initialized;
	
	void Awake()
	{
		toggle = GetComponent<UIToggle>();
		// The control has to sit on a direct child of the object holding the parent receiver.
		parentReceiver = transform.parent.GetComponent<SettingsGUIReceiverParent>();
	}
	
	/// <summary>
	/// Converts the checked state back to a stored value. For example, with reverseCheckbox set and
	/// the box checked, the result is 0.
	/// </summary>
	private float getValue()
	{
		if(checkBoxActive)
		{
			if(reverseCheckbox)
			{
				return 0;
			}
			return 1;
		}
		else
		{
			if(reverseCheckbox)
			{
				return 1;
			}
			return 0;
		}
	}
	
	public void init(int intValue)
	{
		// Set even for an invalid value, so clicks still work afterwards. Values other than 0 and
		// 1 only log a warning and leave the toggle as it was.
		initialized = true;
		if(intValue == 0)
		{
			if(reverseCheckbox)
			{
				toggleCheckbox(true);
			}
			else 
			{
				toggleCheckbox(false);
			}
		}
		else if(intValue == 1)
		{
			if(reverseCheckbox)
			{
				toggleCheckbox(false);
			}
			else 
			{
				toggleCheckbox(true);
			}
		}
		else 
		{
			showWarning(intValue);
		}
	}
	
	public void init(string stringValue)
	{
		initialized = true;
		// Accepts "true" or "false" in any case, or exactly "1" or "0". Anything else, such as "
		// 1", only logs a warning.
		if(stringValue.ToLower().Equals("true") || stringValue.Equals("1"))
		{
			init (1);
		}
		else if(stringValue.ToLower().Equals("false") || stringValue.Equals("0"))
		{
			init (0);
		}
		else 
		{
			showWarning (stringValue);
		}
	}
	
	public void init(float floatValue)
	{
		initialized = true;
		// Truncates toward zero, so 0.9 becomes 0 and shows unchecked unless reversed.
		init ((int)floatValue);
	}
	
	public void notifyParent()
	{
		if(parentReceiver != null)
		{
			parentReceiver.updateValues(getValue());
		}
		else 
		{
			showWarningNoParent ();
		}
	}
	
	
	public void toggleCheckBox()
	{
		// Changes arriving before any init call are dropped, so nothing reaches the parent until a
		// saved value has been shown.
		if(!initialized)
		{
			return;
		}
		checkBoxActive = !checkBoxActive;
		notifyParent ();
	}
	
	/// <summary>
	/// Differs from toggleCheckBox only by case. This one sets the UI and the field together
	/// without notifying the parent.
	/// </summary>
	private void toggleCheckbox(bool active)
	{
		toggle.value = active;
		checkBoxActive = active;
	}
	
	private void showWarning(int intValue)
	{
		Debug.LogWarning ("SettingsGUIReceiverCheckBox, init(int), intValue = " + intValue + ". value should be 0 or 1, wrong init method?");
	}
	
	private void showWarning(string stringValue)
	{
		Debug.LogWarning ("SettingsGUIReceiverCheckBox, init(string), stringValue = " + stringValue + ". value should be '0' or '1', wrong init method?");
	}
	
	private void showWarningNoParent()
	{
		Debug.LogWarning ("SettingsGUIReceiverCheckBox, notifyParent(), Parent is == null, message cannot be sent");
	}
	
	public void printReceiver()
	{
	}
}
