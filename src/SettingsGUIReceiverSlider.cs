/*
 * Slider control for one setting in the 0 to 1 range, backed by an NGUI UISlider. init writes a
 * validated value into both the slider and the cached sliderValue without notifying anyone.
 * setSliderValueTouch is the user-change path: it copies the slider's value and sends it to the
 * parent found on the direct transform parent in Awake.
 */
using UnityEngine;

public class SettingsGUIReceiverSlider : MonoBehaviour, SettingsGUIReceiver 
{
	private UISlider slider;
	private float sliderValue;
	private SettingsGUIReceiverParent parentReceiver;
	
	void Awake()
	{
		slider = GetComponent<UISlider>();
		parentReceiver = transform.parent.GetComponent<SettingsGUIReceiverParent>();
	}
	
	private float getValue()
	{
		return sliderValue;
	}
	
	public void init(int intValue)
	{
		// Only the two ends of the slider are valid ints, so a quality index of 2 just logs a
		// warning.
		if(intValue == 0 || intValue == 1)
		{
			setSliderValue (intValue);
		}
		else 
		{
			showWarning(intValue);
		}
	}
	
	public void init(string stringValue)
	{
		// Strings are never accepted by a slider; this only warns.
		showWarning(stringValue);
	}
	
	public void init(float floatValue)
	{
		// The range check is inclusive at both ends. A value such as 1.2 logs a warning and leaves
		// the slider and cached value unchanged.
		if(floatValue < 0 || floatValue > 1.0f)
		{
			showWarning(floatValue);
		}
		else 
		{
			slider.value = floatValue;
			this.sliderValue = floatValue;
		}
	}
	
	public void notifyParent()
	{
		if(parentReceiver != null)
		{
			parentReceiver.updateValues(sliderValue);
		}
		else 
		{
			showWarningNoParent ();
		}
	}
	
	public void setSliderValueTouch ()
	{
		// The slider is read at the moment of the change and the value is forwarded at once.
		this.sliderValue = slider.value;
		notifyParent ();
	}

	/// <summary>
	/// Sets both the UI and the cache without a range check and without notifying the parent.
	/// </summary>
	public void setSliderValue(float value)
	{
		this.slider.value = value;
		this.sliderValue = value;
	}
	
	private void showWarning(float floatValue)
	{
		Debug.LogWarning ("SettingsGUIReceiverSlider, init(int/float), intValue/floatValue = " + floatValue + ". value should be 0.0 - 1.0, wrong init method?");
	}
	
	private void showWarning(string stringValue)
	{
		Debug.LogWarning ("SettingsGUIReceiverSlider, init(int), stringValue = " + stringValue + ". String is invalid for slider, value should be 0.0 - 1.0, wrong init method?");
	}
	
	private void showWarningNoParent()
	{
		Debug.LogWarning ("SettingsGUIReceiverSlider, notifyParent(), Parent is == null, message cannot be sent");
	}
	
	public void printReceiver()
	{
	}
}
