/*
 * Holds the value of one setting and connects the controller to the child controls that edit it.
 * Awake collects every SettingsGUIReceiver under it. The init overloads store a value and pass it
 * to each child. Children report changes back through updateValues, and SettingsController reads
 * floatValue.
 */
using UnityEngine;
using System.Collections;

public class SettingsGUIReceiverParent : MonoBehaviour 
{
	private SettingsGUIReceiver[] childReceivers;
	private int childQuota;

	public string stringValue = string.Empty;
	/// <summary>
	/// Read back as-is when no init call or child update has changed it.
	/// </summary>
	public float floatValue = 1.0f;
	
	void Awake() 
	{
		// The non-generic lookup returns a Component array; ConvertToArray copies it into an
		// interface-typed array through IList.CopyTo. Only children active at Awake are collected.
		childReceivers = ConvertToArray<SettingsGUIReceiver>(GetComponentsInChildren (typeof(SettingsGUIReceiver)));
		// Fixed at Awake, so receivers added later are never reached by init.
		childQuota = childReceivers.Length;
	}

	public void updateValues(string stringValue)
	{
		this.stringValue = stringValue;
	}
	
	public void updateValues(float floatValue)
	{
		this.floatValue = floatValue;
	}

	private static T[] ConvertToArray<T>(IList list)
	{
		T[] array = new T[list.Count];
		list.CopyTo(array, 0);
		return array;
	}

	public void init (int intValue)
	{
		// An int setting is stored as a float, for example quality 2 as 2.0.
		floatValue = intValue;
		for(int i = 0; i < childQuota; i++)
		{
			childReceivers[i].init(intValue);
		}
	}

	public void init (string stringValue)
	{
		this.stringValue = stringValue;
		for(int i = 0; i < childQuota; i++)
		{
			childReceivers[i].init(stringValue);
		}
	}
	
	public void init (float floatValue)
	{
		this.floatValue = floatValue;
		for(int i = 0; i < childQuota; i++)
		{
			childReceivers[i].init(floatValue);
		}
	}

	private void logError(string childName)
	{
		Debug.LogError ("SettingsGUIReceiverParent, Awake(), child: "+ childName +" doesn't have 'SettingsGUIReceiver' component!");
	}
	
	public void printReceiver()
	{
	}
}
