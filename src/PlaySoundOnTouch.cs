using UnityEngine;

public class PlaySoundOnTouch : MonoBehaviour {
	
	public string soundToPlay;
	public string soundGroup;
	
	void Start () {
	
	}
	
	public void playRandomSoundFromGroup()
	{
		SoundManager.PlayCappedSFX(SoundManager.LoadFromGroup(soundGroup), soundGroup, SoundManager.GetVolumeSFX(), SoundManager.GetPitch(), Vector3.zero);
	}
	
	public void playSpecificSound()
	{
		SoundManager.PlaySFX(soundToPlay);
	}
}
