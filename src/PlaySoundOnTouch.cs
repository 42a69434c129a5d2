using UnityEngine;

public class PlaySoundOnTouch : MonoBehaviour {
	
	public string soundToPlay;
	public string soundGroup;
	
	void Start () {
	
	}
	
	public void playRandomSoundFromGroup()
	{
		// Both limits are float.MaxValue, so the cap applied by PlayCappedSFX never stops a sound
		// here.
		SoundManager.PlayCappedSFX(SoundManager.LoadFromGroup(soundGroup), soundGroup, float.MaxValue, float.MaxValue, Vector3.zero);
	}
	
	public void playSpecificSound()
	{
		SoundManager.PlaySFX(soundToPlay);
	}
}
