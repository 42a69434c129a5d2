/*
 * Gives UI events two sound actions: play a random clip from a named group, or play one named
 * clip.
 */
using UnityEngine;

public class PlaySoundOnTouch : MonoBehaviour {
	
	public string soundToPlay;
	public string soundGroup;
	
	void Start () {
	
	}
	
	public void playRandomSoundFromGroup()
	{
		// Plays at the current SFX volume and pitch at the world origin. The group name is also
		// passed as the cap key for that sound.
		SoundManager.PlayCappedSFX(SoundManager.LoadFromGroup(soundGroup), soundGroup, SoundManager.GetVolumeSFX(), SoundManager.GetPitchSFX(), Vector3.zero);
	}
	
	public void playSpecificSound()
	{
		SoundManager.PlaySFX(soundToPlay);
	}
}
