using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// A sound set in the inspector: a random clip from clips, or a clip of the SoundManager group
/// when useGroup is set, at a volume and pitch between min and max when randomized (max otherwise).
/// </summary>
[Serializable]
public class AnimationSoundSerialized
{
	public List<AudioClip> clips;
	public string group;
	public bool useGroup;
	public bool randomVolume;
	public float minVolume = 1f;
	public float maxVolume = 1f;
	public bool randomPitch;
	public float minPitch = 1f;
	public float maxPitch = 1f;
}
