/*
 * Plays character sound effects through SoundManager. If playRegularSound is set, Start schedules
 * playSoundInvoke, which plays regularSounds at the object's position and then schedules itself
 * again, so one Invoke chain repeats until the component stops it. The static playCustomSound and
 * playCustomSoundLoop overloads share one recipe: pick a volume and pitch, then take either a
 * group name or a random clip from the list. Only the position and GameObject overloads scale by
 * SoundManager's global SFX volume and pitch; the AudioSource and loop overloads pass the raw
 * values.
 */
using UnityEngine;

public class CharacterSounds : MonoBehaviour {

	//---------------------------------------------------
	// Public Vars
	//---------------------------------------------------

	[SerializeField]
	public AnimationSoundSerialized regularSounds;

	public bool randomSoundFrequency = true;
	public float minPeriodBetweenSounds = 10f;
	public float maxPeriodBetweenSounds = 20f;
	public bool playRegularSound;
	public bool requireActiveGameplay = true;
	
	//---------------------------------------------------
	// Private Vars
	//---------------------------------------------------

	private Transform transform_;


	//---------------------------------------------------
	// Awake / Start / Update
	//---------------------------------------------------		
	void Start () {
		// Cached in Start, so playSoundInvoke depends on Start having run before the first Invoke
		// fires.
		transform_ = transform;

		if (playRegularSound) {
			float time = maxPeriodBetweenSounds;
			
			// The delay falls between min and max: with max 20, min 10 and Random.value 0.3, time
			// is 20 - 0.3*10 = 17 seconds. With randomSoundFrequency off it is always the max.
			if (randomSoundFrequency) {
				time -= Random.value * (maxPeriodBetweenSounds - minPeriodBetweenSounds);
			}

			// Invoke looks the method up by its string name, so renaming playSoundInvoke breaks
			// the schedule without a compile error.
			Invoke ("playSoundInvoke", time);
		}
	}

	public void playSoundInvoke()
	{
		// && binds tighter than ||, so the sound plays when the scene is initialized and no
		// cinematic is active, or at any time if requireActiveGameplay is false.
		if (GameState.Instance.initializedScene && !GameState.Instance.cinematicAcive || !requireActiveGameplay) {
			playCustomSound (regularSounds, transform_.position);
		}
		
		float time = maxPeriodBetweenSounds;
		
		if (randomSoundFrequency) {
			time -= Random.value * (maxPeriodBetweenSounds - minPeriodBetweenSounds);
		}
		
		// Rescheduling happens even when the sound was skipped, so the loop keeps running through
		// cinematics and scene loading.
		Invoke("playSoundInvoke", time);
	}

	static public void playCustomSound(AnimationSoundSerialized sound, Vector3 soundPosition)
	{
		float volume = sound.maxVolume;
		float pitch = sound.maxPitch;
		
		if (sound.randomVolume) {
			// Linear blend between the bounds: min 0.5, max 1.0 and Random.value 0.4 give 0.7.
			// With randomVolume off, maxVolume is used as it stands.
			volume = sound.minVolume + Random.value * (sound.maxVolume - sound.minVolume);
		}
		
		if (sound.randomPitch) {
			pitch = sound.minPitch + Random.value * (sound.maxPitch - sound.minPitch);
		}
		
		if (sound.useGroup) {
			// With useGroup set, an empty group plays nothing; the clips list is not used as a
			// fallback.
			if (sound.group != null && sound.group != string.Empty) {
				SoundManager.PlayCappedSFX (SoundManager.LoadFromGroup (sound.group), GAMESounds.CAPPED_ID, SoundManager.GetVolumeSFX() * volume, SoundManager.GetPitchSFX() * pitch, soundPosition);
			}
		} else {
			if (sound.clips != null && sound.clips.Count > 0) {
				// The int overload of Random.Range excludes its upper bound, so the index runs
				// from 0 to Count-1.
				AudioClip clip = sound.clips[Random.Range(0, sound.clips.Count)];
				
				SoundManager.PlayCappedSFX(clip, GAMESounds.CAPPED_ID, SoundManager.GetVolumeSFX() * volume, SoundManager.GetPitchSFX() * pitch, soundPosition);
			}
		}
	}

	static public void playCustomSound(AnimationSoundSerialized sound, GameObject go)
	{
		float volume = sound.maxVolume;
		float pitch = sound.maxPitch;
		
		if (sound.randomVolume) {
			volume = sound.minVolume + Random.value * (sound.maxVolume - sound.minVolume);
		}
		
		if (sound.randomPitch) {
			pitch = sound.minPitch + Random.value * (sound.maxPitch - sound.minPitch);
		}
		
		if (sound.useGroup) {
			if (sound.group != null && sound.group != string.Empty) {
				SoundManager.PlaySFX (go, SoundManager.LoadFromGroup (sound.group), false, SoundManager.GetVolumeSFX() * volume, SoundManager.GetPitchSFX() * pitch);
			}
		} else {
			if (sound.clips != null && sound.clips.Count > 0) {
				AudioClip clip = sound.clips[Random.Range(0, sound.clips.Count)];
				
				SoundManager.PlaySFX (go, clip, false, SoundManager.GetVolumeSFX() * volume, SoundManager.GetPitchSFX() * pitch);
			}
		}
	}

	static public void playCustomSound(AnimationSoundSerialized sound, AudioSource audioSource_)
	{
		float volume = sound.maxVolume;
		float pitch = sound.maxPitch;
		
		if (sound.randomVolume) {
			volume = sound.minVolume + Random.value * (sound.maxVolume - sound.minVolume);
		}
		
		if (sound.randomPitch) {
			pitch = sound.minPitch + Random.value * (sound.maxPitch - sound.minPitch);
		}
		
		if (sound.useGroup) {
			if (sound.group != null && sound.group != string.Empty) {
				// Unlike the position and GameObject overloads, volume and pitch are not
				// multiplied by the global SFX settings here.
				SoundManager.PlaySFX (audioSource_, SoundManager.LoadFromGroup (sound.group), false, volume, pitch);
			}
		} else {
			if (sound.clips != null && sound.clips.Count > 0) {
				AudioClip clip = sound.clips[Random.Range(0, sound.clips.Count)];
				
				SoundManager.PlaySFX (audioSource_, clip, false, volume, pitch);
			}
		}
	}

	static public void playCustomSoundLoop(AnimationSoundSerialized sound, AudioSource audioSource_)
	{
		float volume = sound.maxVolume;
		float pitch = sound.maxPitch;
		
		if (sound.randomVolume) {
			volume = sound.minVolume + Random.value * (sound.maxVolume - sound.minVolume);
		}
		
		if (sound.randomPitch) {
			pitch = sound.minPitch + Random.value * (sound.maxPitch - sound.minPitch);
		}
		
		if (sound.useGroup) {
			if (sound.group != null && sound.group != string.Empty) {
				// Passes true as the loop flag; the AudioSource keeps the clip going until the
				// caller stops it.
				SoundManager.PlaySFXLoop (audioSource_, SoundManager.LoadFromGroup (sound.group), true, volume, pitch, 0.0f);
			}
		} else {
			if (sound.clips != null && sound.clips.Count > 0) {
				AudioClip clip = sound.clips[Random.Range(0, sound.clips.Count)];
				
				SoundManager.PlaySFXLoop (audioSource_, clip, true, volume, pitch, 0.0f);
			}
		}
	}

	static public void playCustomSoundLoop(AnimationSoundSerialized sound, GameObject go)
	{
		float volume = sound.maxVolume;
		float pitch = sound.maxPitch;
		
		if (sound.randomVolume) {
			volume = sound.minVolume + Random.value * (sound.maxVolume - sound.minVolume);
		}
		
		if (sound.randomPitch) {
			pitch = sound.minPitch + Random.value * (sound.maxPitch - sound.minPitch);
		}
		
		if (sound.useGroup) {
			if (sound.group != null && sound.group != string.Empty) {
				// Same as the AudioSource loop overload, but targets a GameObject and again skips
				// the global SFX scaling.
				SoundManager.PlaySFXLoop (go, SoundManager.LoadFromGroup (sound.group), true, volume, pitch, 0.0f);
			}
		} else {
			if (sound.clips != null && sound.clips.Count > 0) {
				AudioClip clip = sound.clips[Random.Range(0, sound.clips.Count)];
				
				SoundManager.PlaySFXLoop (go, clip, true, volume, pitch, 0.0f);
			}
		}
	}
}
