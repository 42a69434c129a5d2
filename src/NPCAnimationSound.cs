/*
 * Plays clap, hit or bark sounds for an NPC through CharacterSounds, using the assigned or
 * attached AudioSource when there is one and otherwise playing at the NPC's cached position.
 */
using UnityEngine;

public class NPCAnimationSound : MonoBehaviour {

	public AnimationSoundSerialized clapSound;
	public AnimationSoundSerialized hitSound;
	
	public AnimationSoundSerialized barkSound;
	public AudioSource audioSource_;
	Transform transform_;
	
	// Use this for initialization
	void Start () {
		// Caches the Transform for the position fallback, so the play methods rely on Start having
		// run when no AudioSource exists.
		transform_ = transform;
		
		if(audioSource_ == null){
			audioSource_ = audio;
		}
	}
	
	
	public void playClapSound(){
		if(clapSound == null){
			return;
		}
		if(audioSource_ != null){
			CharacterSounds.playCustomSound(clapSound, audioSource_);
		}else{
			CharacterSounds.playCustomSound(clapSound, transform_.position);
		}	
	}	
	
	public void playHitSound(){
		if(hitSound == null){
			return;
		}
		if(audioSource_ != null){
			CharacterSounds.playCustomSound(hitSound, audioSource_);
		}else{
			CharacterSounds.playCustomSound(hitSound, transform_.position);
		}	
	}


	public void playBarkSound(){
		// Checking enabled lets a disabled component silence barks while clap and hit still play.
		if(barkSound == null || !enabled){ // so that cat barking sounds don't play if cat is dead
			return;
		}
		if(audioSource_ != null){
			CharacterSounds.playCustomSound(barkSound, audioSource_);
		}else{
			CharacterSounds.playCustomSound(barkSound, transform_.position);
		}	
	}
	
}
