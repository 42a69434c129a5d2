/*
 * Serializable records pairing an animation name with a character speed range and a base playback
 * speed, kept in a list on a component.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListSerialized : MonoBehaviour {

	public List<MovementAnimationSerialized> list;
}

[System.Serializable]
public class MovementAnimationSerialized
{
	public string animationName;
	public float characterSpeedMinimum;
	public float characterSpeedMaximum;
	public float baseAnimationSpeed=1f;
}
