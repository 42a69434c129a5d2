/*
 * Scores on impact instead of on displacement. Hitting an object on instantPointsMask, or on
 * conditionalPointsMask fast enough, crashes it: points are sent, the object fractures if it has a
 * customFracture, and a crash sound plays. Other hits, and all hits after scoring, only play the
 * throttled roll sound.
 */
using UnityEngine;

public class PointsOnCollision : Points {
	public LayerMask instantPointsMask;
	public LayerMask conditionalPointsMask;
	public float minVelocityToConditionalPoints = 3f;
	private float minVeloSqr;
	
	private customFracture fracture = null;

	public bool useDefaulSoundOnCrashIfNone = false;
	public CrashSounds crashSound = CrashSounds.None;
	
	public enum CrashSounds{
		None,
		GlassCrash,
		CeramicCrash,
		MetalCrash,
		ElectronicCrash,
		BookCrash
	}
	
	public void Awake(){
		// Base setup runs first so startPosition, _transform and the Combo lookup are ready.
		base.Awake();
		fracture = gameObject.GetComponent<customFracture>();
		minVeloSqr = minVelocityToConditionalPoints * minVelocityToConditionalPoints;
	}

	void OnCollisionEnter(Collision col){
		if (GameState.Instance.initializedScene){
			float sqVelo = (col.relativeVelocity.sqrMagnitude );
			float vol = sqVelo / maxVolumeSpeed ;
			if (vol > 1f){
				vol = 1f;
			}
			
			if (!addedPoints) {
				
				int layer = col.gameObject.layer;
				// Bit test of the other object's layer against each mask.
				if (((1 << layer) & instantPointsMask.value) != 0)
				{
					crashObject(vol);
				    
				}else if (((1 << layer) & conditionalPointsMask.value) != 0){
					// sound and points
					if (sqVelo > minVeloSqr){
						crashObject(vol);
						
					}
				    
				}else{
					// roll sound
					tryToPlaySound(vol);
				}
			}else{
				// roll sound
				tryToPlaySound(vol);
			}
		
		}
	}
	
	public void crashObject(){
		crashObject(1f);
	}
	
	public void crashObject(float vol){
		sendPointsInfo();
		
		if (fracture != null){
			fracture.fractureObject();
			// A fracturing object always gets its crash sound at full volume.
			playCrashSound(1f);
		}else{
			playCrashSound(vol);
		}
	}
	
	public void playCrashSound(float vol){
		if (crashSound != CrashSounds.None){
			SoundManager.PlayCappedSFX(
					SoundManager.LoadFromGroup(crashSound.ToString()),
					soundCappedID,
					SoundManager.GetVolumeSFX() * vol,
					SoundManager.GetPitchSFX(),
					_transform.position);
		}else{
			if (useDefaulSoundOnCrashIfNone){
				playSound(vol);
			}
		}
	}

	void OnCollisionExit(Collision col){
	}
}
