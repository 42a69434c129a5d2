/*
 * Plays one configured sound, once or looping, at Start, after playDelay seconds, or whenever
 * playSound is called, and stopSound ends it.
 */
using UnityEngine;

public class PlaySimpleSound : MonoBehaviour {
	
	public AudioSource audioSource_;
		
	public bool playLoop = false;
	public AnimationSoundSerialized sound;
	
	public bool playOnStart = true;
			
	public float playDelay;
	
	
	// Use this for initialization
	void Start () {
		
		if(audioSource_ == null){
			audioSource_ = audio;
		}
		
		
		if(playOnStart){
			if(playDelay <= 0){
				playSound();
			}else{
				// Invoke goes by method name, so renaming playSound breaks the delayed play.
				Invoke("playSound", playDelay);				
			}
		}
		
	}
	

	public void playSound(){
		if(sound != null){
			if(audioSource_ != null){
				if(playLoop){
					CharacterSounds.playCustomSoundLoop(sound, audioSource_);
				}else{
					CharacterSounds.playCustomSound(sound, audioSource_);
				}
			}else{
				if(playLoop){
					CharacterSounds.playCustomSoundLoop(sound, gameObject);
				}else{
					CharacterSounds.playCustomSound(sound, gameObject);
				}
			}	
		}
	}
	
	
	public void stopSound(){
		// Cancels a delayed playSound that has not fired yet.
		CancelInvoke ();
		if(audioSource_ != null){
			audioSource_.Stop();
		}else{
			// Without an AudioSource, stopSound destroys this whole GameObject.
			Destroy(gameObject);
		}
	}



}
