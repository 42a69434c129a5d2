// Stand-in for the sound manager plug-in: keeps the SFX volume, pitch and mute, holds the clip groups the
// host registers, and prints every sound it is asked to play. A sound played on an AudioSource plays there (the
// source prints it).
using System.Collections.Generic;
using UnityEngine;

public enum SoundDuckingSetting
{
	DoNotDuck
}

public class SoundManager : MonoBehaviour
{
	public float volumeSFX = 1f;
	public float pitchSFX = 1f;
	public float pitch = 1f;
	public bool mutedSFX;
	public Dictionary<string, List<AudioClip>> groups = new Dictionary<string, List<AudioClip>>();

	private static SoundManager instance;

	public static SoundManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<SoundManager>();
			}
			if (instance == null)
			{
				GameObject go = new GameObject("SoundManager");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<SoundManager>();
			}
			return instance;
		}
	}

	/// <summary>
	/// Host-facing: registers a group of clips by their names.
	/// </summary>
	public void addGroup(string groupName, params string[] clipNames)
	{
		List<AudioClip> clips = new List<AudioClip>();
		foreach (string clipName in clipNames)
		{
			clips.Add(new AudioClip(clipName, 1f));
		}
		groups[groupName] = clips;
	}

	/// <summary>
	/// A random clip of the group, or null when the group is unknown or empty.
	/// </summary>
	public static AudioClip LoadFromGroup(string groupName)
	{
		List<AudioClip> clips;
		if (!Instance.groups.TryGetValue(groupName, out clips) || clips.Count == 0)
		{
			return null;
		}
		return clips[Random.Range(0, clips.Count)];
	}

	public static float GetVolumeSFX()
	{
		return Instance.mutedSFX ? 0f : Instance.volumeSFX;
	}

	public static float GetPitchSFX()
	{
		return Instance.pitchSFX;
	}

	public static float GetPitch()
	{
		return Instance.pitch;
	}

	public static void MuteSFX(bool mute)
	{
		Instance.mutedSFX = mute;
	}

	/// <summary>
	/// An empty body: no music is stopped, unlike the plug-in, which stops its music.
	/// </summary>
	public static void StopMusic()
	{
	}

	public static void StopSFXObject(GameObject go)
	{
		if (go.audio != null)
		{
			go.audio.Stop();
		}
	}

	public static void PlaySFX(string clipName)
	{
		play(clipName);
	}

	/// <summary>
	/// Looping, delay and volume are ignored and only the name is printed, unlike the plug-in,
	/// which applies them.
	/// </summary>
	public static void PlaySFX(string clipName, bool looping, float delay, float volume)
	{
		play(clipName);
	}

	public static void PlaySFX(GameObject go, AudioClip clip, bool looping, float volume, float pitch)
	{
		play(clip);
	}

	public static void PlaySFX(AudioSource source, AudioClip clip, bool looping, float volume, float pitch)
	{
		play(source, clip, looping);
	}

	public static void PlaySFX(GameObject go, AudioClip clip, bool looping, float delay, float volume, float pitch,
		System.Action runOnEnd, SoundDuckingSetting ducking, float duckVolume, float duckPitch)
	{
		play(clip);
	}

	public static void PlaySFX(AudioSource source, AudioClip clip, bool looping, float delay, float volume, float pitch,
		System.Action runOnEnd, SoundDuckingSetting ducking, float duckVolume, float duckPitch)
	{
		play(source, clip, looping);
	}

	public static void PlaySFXLoop(GameObject go, AudioClip clip, bool tillDestroy, float volume, float pitch, float maxDuration)
	{
		play(clip);
	}

	public static void PlaySFXLoop(AudioSource source, AudioClip clip, bool tillDestroy, float volume, float pitch, float maxDuration)
	{
		play(source, clip, true);
	}

	public static void PlayCappedSFX(AudioClip clip, string cappedID, float volume, float pitch, Vector3 location)
	{
		play(clip);
	}

	public static void PlayCappedSFX(string clipName, string cappedID, float volume, float pitch, Vector3 location)
	{
		play(clipName);
	}

	/// <summary>
	/// Volume and pitch arguments never reach the source, unlike the plug-in, which applies them.
	/// </summary>
	private static void play(AudioSource source, AudioClip clip, bool looping)
	{
		if (clip != null)
		{
			source.clip = clip;
			source.loop = looping;
			source.Play();
		}
	}

	private static void play(AudioClip clip)
	{
		if (clip != null)
		{
			play(clip.name);
		}
	}

	private static void play(string clipName)
	{
		EngineHost.Output.WriteLine("sound " + clipName);
	}
}
