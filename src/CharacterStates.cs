using UnityEngine;
using System;
using System.Collections.Generic;


[Serializable] 
public class NPC_AnimationData{
	public bool modifyAnimationSpeed = false;
}

[Serializable]
public class NpcStateAnimation{
    public string STATE_ANIMATION_NAME = string.Empty;
    public float baseSpeed = 1f;
	
	public string ALT_ANIMATION_NAME = string.Empty;
	public float altBaseSpeed = 1f;
}

[Serializable]
public class RaycastDataSerializable{
	/// <summary>
	/// Exposed only through the property so serialized data keeps the value while callers must go
	/// through the accessor.
	/// </summary>
	private bool raycastsEnabled=false; //publicly changing of this variable should involve updating of some NPC_AI<T> fields
	public bool RaycastsEnabled{get{return raycastsEnabled;} set{raycastsEnabled=value;}}
	
	private bool raycastEnabledByQuality=false; //publicly changing of this variable should involve updating of some NPC_AI<T> fields
	public bool RaycastEnabledByQuality{get{return raycastEnabledByQuality;} set{raycastEnabledByQuality=value;}}
	
	
	
	
    public float rayDistance=1f; //yealds poor results. probably should be higher
    public bool shouldUseMiddleRay = false;
	
	public LayerMask navigationMask=0;
	public LayerMask navigationDisabledMask=0;
	public LayerMask sightMask = 0; //default enemy layer should be here
	
	//deprecated enemy shoulder ray multiplier. use 0.4f
	public float shoulderMultiplier=0.4f;
	//enemy raycast heightup. should be about 0.5f for rat
	public float enemyHeight = 0.1f;
	
	//deprecated
	public int minimumQualityToRaycast = 0; //if quality is too low, raycasts shouldn't be used
	
	
	
	
	
	
}

[Serializable]
public class AttackStatsSerializable : StateStatsSerializable 
{
	//attack properties
	public bool shouldChaseWhenAttacking = false; 
	public bool shouldFaceWhenAttacking = true; 
	
	public float timeBetweenAttacks = 1;   
	public bool performAttackRecursively = false;     //if the attack reciever should be contacted only once or repeatedly after certain time
	
	
	public bool shoudPlayAlternateAnimationOnAttack = false; //play attack animation or keep the runnig one
	
	public float sqrRange = 1;
	public bool isAttackRangeLimited;
	public NPC_AI.AiState stateToChangeAfterOutOfRange = NPC_AI.AiState.Attack;
  
	public GameObject attackReceiver;
	public string attackFunctionName;
 
	public bool isAttackTimeLimited = false;         
	public float attackMaxTime = 1;  
	public NPC_AI.AiState stateToChangeAfterTime;
}

[Serializable]
public class ChasingStatsSerializable : StateStatsSerializable {
 
	
	public bool chasingEnabled = false; //enables movements 
	public List<NPC_AI.AiState> statesWhereCheck; //enables movements
	public bool chasingCheckEnabled = false; 
	
	public GameObject catchReceiver;	
	public string catchFunctionName;
	/// <summary>
	/// Squared distance: 4 means a catch radius of 2 units, compared without a square root.
	/// </summary>
	public float requiredSqrDistanceToCatchTarget = 4; //sqr value------------. defines hit radius. Changed from 36 for dog H 1.5 radius
	public bool isCatchOnCollision = true; //or distance based?
	
	public float checkFrequency = 1;  
	public NPC_AI.AiState stateToChangeAfterCatch = NPC_AI.AiState.Idle;
}

[Serializable]
public class DeadStatsSerializable : StateStatsSerializable{

}

[Serializable]
public class FollowStatsSerializable : StateStatsSerializable {
	public Transform followObject; //required to follow this object
	public float followSpeed = 6f; //enemy speed while follow. when chasing player it should be higher that player speed
	public float followMaxSpeed = 12; //to be defined
	
	public bool randomFollow=false; //is following happens by some random walking around fixed point
	public float followRandomRadius=3; 
	
	public float constantFollowFrequency=1f; //deprecated
	
	private float tempFollowSpeed=0; //some variationsof  follow speed. required for leader - follower relation

	
	public float TempFollowSpeed{get{return tempFollowSpeed;} set{tempFollowSpeed=value;}}
	
	
}

[Serializable]
public class FreeroamStatsSerializable : StateStatsSerializable {

	public bool isFreeRoamSphereLimited;
    public float freeRoamLimitDistance = 5;
	
    public float runRandomRadius = 10;  
    public float runRandomMaxTime = 3;  
    public float runRandomMinTime = 1;
	
}

[Serializable]
public class IdleStatsSerializable : StateStatsSerializable {
	public bool stopCheckEnabled = false; 
	public List<NPC_AI.AiState> statesWhereCheck;

	public float maxDistance = 80;
	/// <summary>
	/// Not serialized and not derived from maxDistance; changing maxDistance in the inspector
	/// leaves this at 6400 unless the property is set.
	/// </summary>
	private float sqrMaxDistance = 80 * 80;
	public bool isFacingPlayer = false;

	public float checkFrequency = 5;
	
	public float SqrMaxDistance{get{return sqrMaxDistance;} set{sqrMaxDistance=value;}}

}

[Serializable]
public class NormalStatsSerializable : StateStatsSerializable
{
	public bool isFacingPlayer = false;
  
}

[Serializable]
public class RandomrunStatsSerializable : StateStatsSerializable 
{
	public bool checkRandomrun = false; //enables random run
	public List<NPC_AI.AiState> statesWhereCheck;
	
	public float checkFrequency = 5;
	public float randomRunDistance = 30;
	public float runRandomRadius = 10; 
	public float runRandomMaxTime = 3;  
	public float runRandomMinTime = 1;

	/// <summary>
	/// Same pattern: 900 is 30 squared, and it does not follow randomRunDistance automatically.
	/// </summary>
	private float sqrRandomRunDistance = 30 * 30;
	
	public float SqrRandomRunDistance{get{return sqrRandomRunDistance;} set{sqrRandomRunDistance=value;}}
	
}

[Serializable]
public class RunningStatsSerializable : StateStatsSerializable {
	public bool runningAwayEnabled = false; //enables movements 
	public bool runningAwayCheckEnabled = false; //enables movements 
	public List<NPC_AI.AiState> statesWhereCheck; //enables movements
				
	public float checkFrequency = 1;    
	public bool isRunRandom = false;
	public float runRandomRadius = 10; 
	public float runRandomMaxTime = 3;  
	public float runRandomMinTime = 1;   
}

[Serializable]
public class TweenStatsSerializable : StateStatsSerializable {
	
	//was a part of TweenState;
	public FakeTweenPath fakePath;
	
	/// <summary>
	/// Index into fakePath points; the runtime counter is kept here and exposed through the
	/// property.
	/// </summary>
	public int fakePathPoint=0; //is used in ParentalControl<TC>. to know to which point an NPC should move
	public int FakePathPoint{get{return fakePathPoint;} set{fakePathPoint=value;}}
	
   
}


[Serializable]
public class StateAudio
{
    

    public bool playAudio = false;
	public bool playRandomAudio = false;

	public bool playRepeatedly;
	public bool playInRandomFrequency = false;
	public float minFrequency;
	public float maxFrequency;
	public float defaultFrequency;

	public AudioClip[] audioClips;
	public AnimationSoundSerialized stateSound;


	
	
	public void playStateAudio (Vector3 position){
		if (!playAudio) {
			return ;
		}	
		
		// Clips take precedence over stateSound; stateSound is used only when no clips are
		// assigned.
		if (audioClips!=null && audioClips.Length>0) {
			int index=0;
			// Range with int bounds excludes the maximum, so index stays within 0..Length-1.
			if (playRandomAudio) index=UnityEngine.Random.Range(0,audioClips.Length);
			// An empty slot in the array silences this call rather than falling back to
			// stateSound.
			if (audioClips[index]==null) return;
			SoundManager.PlayCappedSFX (audioClips[index] , NPC_AI.getCappedID(), SoundManager.Instance.volumeSFX, SoundManager.Instance.pitchSFX, position);
		} else {
			
			CharacterSounds.playCustomSound(stateSound, position);			
		}
	}
	
	public void playStateAudio (GameObject go){
		if (!playAudio) {
			return ;
		}	
		
		if (audioClips!=null && audioClips.Length>0) {
			int index=0;
			if (playRandomAudio) index=UnityEngine.Random.Range(0,audioClips.Length);
			if (audioClips[index]==null) return;
			// Plays through the SoundManager on this object with no ducking; unlike the position
			// overload it is not capped.
			SoundManager.PlaySFX(go, 
			                   audioClips[index] ,			                   
			                    false,
			                    0,
			                    float.MaxValue,
			                    float.MaxValue,		                   
			                    null,
			                    SoundDuckingSetting.DoNotDuck,0,1);
		} else {
			
			CharacterSounds.playCustomSound(stateSound, go);
			
		}
	}

	public void playStateAudio (AudioSource aSource){
		if (!playAudio) {
			return ;
		}	
		
		if (audioClips!=null && audioClips.Length>0) {
			int index=0;
			if (playRandomAudio) index=UnityEngine.Random.Range(0,audioClips.Length);
			if (audioClips[index]==null) return;
			SoundManager.PlaySFX(aSource, 
			                   audioClips[index] ,			                   
			                    false,
			                    0,
			                    float.MaxValue,
			                    float.MaxValue,		                   
			                    null,
			                    SoundDuckingSetting.DoNotDuck,0,1);
		} else {
			
			CharacterSounds.playCustomSound(stateSound, aSource);
			
		}
	}
}

[Serializable]
public class StateStatsSerializable{
	
	public NpcStateAnimation animationData;

	//Rigidbody/CharacterController high layer   
	public float speed;   
	public float turnSpeed;
	
	public StateAudio audio;
	public bool useAlternateAnimation=false;
	
	public bool isKinematicDefault = false; //defines the state of rigidbody isKinematic at start of the State. almost   all of the states have it = false;
	
	
	public float getAnimationRelativeSpeed(){
		return  getAnimationRelativeSpeed(speed);
	}

	/// <summary>
	/// Scales speed to the clip: speed 6 with baseSpeed 3 plays the animation at 2x; a baseSpeed of
	/// 0 leaves the speed unscaled.
	/// </summary>
	public float getAnimationRelativeSpeed(float defaultSpeed){
		
		float animationRelativeSpeed = defaultSpeed;
		// Throws if animationData was never assigned, since it is not created by default here.
		if(animationData.baseSpeed != 0)
			animationRelativeSpeed /= animationData.baseSpeed;
		return animationRelativeSpeed;
	}

	/// <summary>
	/// Zero is treated as "unset", so a state cannot be given a deliberate speed of 0 once this
	/// runs.
	/// </summary>
	public void correctSpeedIfZero(float defaultSpeed, float defaultTurnSpeed) {
		if(speed == 0){
			speed = defaultSpeed;
		}
		if(turnSpeed == 0){
			turnSpeed = defaultTurnSpeed;
		}
		
	}

	public bool raycastEnabled=true; //can be checked by state machine to enable or disable performing raycasts in this concrete state
}
