/*
 * Plays door animations forward to open and backward to close, each with an optional sound at the
 * door's position.
 */
using UnityEngine;
using System.Collections.Generic;

public class OpenDoors : MonoBehaviour
{
	public List<Animation> animations;
	public AnimationSoundSerialized soundOpen;
	public AnimationSoundSerialized soundClose;
	public void open()
	{
		if (animations != null)
		{
			foreach(Animation anim in animations)
			{
				anim.Play();
			}
		}
		
		if (soundOpen != null)
		{
			CharacterSounds.playCustomSound(soundOpen, transform.position);
		}
	}
	public void close()
	{
		if (animations != null)
		{
			float animLength = 0f;
			string clipName = string.Empty;
			foreach(Animation anim in animations)
			{
				animLength = anim.clip.length;
				clipName = anim.clip.name;
				// A negative speed, starting just before the clip's end, plays it in reverse; e.g.
				// a 1.5 s clip starts at 1.49 s and runs back to 0.
				anim[clipName].speed = -1f;
				anim[clipName].time = animLength - 0.01f;
				anim.Play();
			}
		}
		
		if (soundClose != null)
		{
			CharacterSounds.playCustomSound(soundClose, transform.position);
		}
	}
}
