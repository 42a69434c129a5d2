/*
 * Plays or stops the attached audio source; setting testPlayMusic restarts the clip from the
 * beginning once, on the next frame.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour
{	
	public bool testPlayMusic = false;
	
	public void playMusic()
	{
		audio.Play();
	}
	
	public void stopMusic()
	{
		audio.Stop();
	}
	
	void Update()
	{
		if (testPlayMusic)
		{
			audio.enabled = true;
			
			audio.Stop();
			audio.Play();
			
			testPlayMusic = false;
		}
	}
}
