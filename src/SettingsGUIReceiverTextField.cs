/*
 * Label control that steps through inspector-defined entries, each a localization key and a
 * colour. The selected index is the setting's value, and it is sent to the parent as a float. init
 * picks an entry by clamped index or by matching key. switchTextFieldValue moves to the next
 * entry, wrapping at the end.
 */
using UnityEngine;


public class SettingsGUIReceiverTextField : MonoBehaviour, SettingsGUIReceiver
{
	/// <summary>
	/// Cached from Data.Length in Awake; every path that picks an entry needs at least one entry.
	/// </summary>
	private int dataCount;
	/// <summary>
	/// Selected index, the value reported to the parent.
	/// </summary>
	private int currentData;

	public TextFieldData[] Data;
	public UILabel label;
	private string labelValue;
	private SettingsGUIReceiverParent parentReceiver;

	[System.Serializable]
	public class TextFieldData
	{
		public string LocalizationKey;
		public Color color;
	}

	void Awake()
	{
		parentReceiver = transform.parent.GetComponent<SettingsGUIReceiverParent>();
		dataCount = Data.Length;
	}
	
	private string getValue()
	{
		return labelValue;
	}
	
	public void init(int intValue)
	{
		// Out-of-range indexes are clamped. With 3 entries, init(-1) selects 0 with a warning, and
		// init(5) selects 2 without one.
		if(intValue < 0)
		{
			showWarning(intValue);
			setTextFieldValue(0);	
		}
		else if(intValue >= dataCount)
		{
			setTextFieldValue(dataCount - 1);
		}
		else 
		{
			setTextFieldValue (intValue);
		}
	}
	
	public void init(string stringValue)
	{
		setTextFieldValue(stringValue);
	}
	
	public void init(float floatValue)
	{
		// Truncates toward zero, so 2.7 selects entry 2.
		init ((int)floatValue);
	}
	
	public void notifyParent()
	{
		if(parentReceiver != null)
		{
			// Unlike the slider and checkbox, a missing parent is skipped silently here.
			parentReceiver.updateValues((float)currentData);
		}
	}
	
	public void switchTextFieldValue()
	{
		currentData++;
		// Wraps around: with 3 entries, index 2 steps back to 0.
		if(currentData >= dataCount)
		{
			currentData = 0;
		}
		
		label.text = Localization.Get(Data[currentData].LocalizationKey);
		label.color = Data[currentData].color;
		labelValue = Localization.Get(Data[currentData].LocalizationKey);
		notifyParent();
	}
	
	/// <summary>
	/// Takes the index as given with no bounds check and does not notify the parent.
	/// </summary>
	public void setTextFieldValue (int value)
	{
		label.color = Data[value].color;
		labelValue = Localization.Get(Data[value].LocalizationKey);
		label.text = labelValue;
		currentData = value;
	}
	
	/// <summary>
	/// Matches exactly and case-sensitively against the keys. If nothing matches, an error is
	/// logged and the label and index stay as they were.
	/// </summary>
	public void setTextFieldValue (string value)
	{
		for(int i = 0; i < dataCount; i++)
		{
			if(value.Equals(Data[i].LocalizationKey))
			{
				label.text = Localization.Get(value);
				label.color = Data[i].color;
				labelValue = value;
				currentData = i;
				return;
			}
		}
		showError(value);
	}
	
	private void showWarning(float floatValue)
	{
		Debug.LogWarning ("SettingsGUIReceiverTextField, init(int/float), Value = "+floatValue+". value should be >= 0 and < dataCount! Highiest quality level will be set - " + Data[dataCount - 1].LocalizationKey);
	}
	
	private void showError(string stringValue)
	{
		Debug.LogError ("SettingsGUIReceiverTextField, setTextFieldValue(string), stringValue = " + stringValue + ". String value should be as defined in SettingsGUIReceiverTextField inspector");
	}
	
	public void printReceiver()
	{
	}
}
