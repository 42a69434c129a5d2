/*
 * Shows a changing TV picture by shifting the material's texture offset at a repeat rate, plays a
 * looping TV sound, and on destroyTV stops both and either shows one fixed offset or hides the
 * screen.
 */
using UnityEngine;

public class TVScreen : MonoBehaviour {
	
	private Material _material;
	[Range (0, 1.0f)]
	public float changeProbability = 1.0f;
	public float changeScreenRepeatRate;
	
	private Vector2 newOffset;
	
	public AnimationSoundSerialized tvSound;
	
	
	// Use this for initialization
	void Start () {
		_material = renderer.material;
		
		newOffset = new Vector2(0f,0f);
		InvokeRepeating("changeSpriteSource", 1f, changeScreenRepeatRate);
		
		if(audio != null){
			CharacterSounds.playCustomSoundLoop(tvSound, audio);
		}else{
			CharacterSounds.playCustomSoundLoop(tvSound, gameObject);
		}
	}
	
	
	void changeSpriteSource () {
		if(Random.value > changeProbability){
			return;
		}
		// chose position
		float rand = Random.value;
		// About 5% of changes use (0, 0), 10% use (0.5, 0.25), and the rest pick x from 0 or 0.5
		// and y from 0.25, 0.5 or 0.75.
		if(rand <= 0.05f){
			newOffset.Set(0f, 0f);
		}else if(rand <= 0.15f){
			newOffset.Set(0.5f, 0.25f);
		}else{
			newOffset.Set( Random.Range(0,2) / 2f, Random.Range(1,4) / 4f );
		}
		
		_material.mainTextureOffset = newOffset;
	}
	
	
	public void destroyTV () {
		
		SoundManager.StopSFXObject(gameObject);
		
		CancelInvoke("changeSpriteSource");
		if(Random.value < 0.8f){
			newOffset.Set(0.5f, 0f);
			_material.mainTextureOffset = newOffset;
		}else{
			renderer.enabled = false;
		}
	}
	
	
}
