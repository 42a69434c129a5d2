using UnityEngine;
using System;

/// <summary>
/// An object and the name of the method to send it.
/// </summary>
[Serializable]
public class EventReceiverData
{
	public GameObject receiver;
	public string method;
}
