/*
 * Plays a collision sound whose volume follows how hard the hit was. OnCollisionEnter turns the
 * relative velocity into a 0 to 1 volume, tryToPlaySound raises quiet hits to 0.15 and lets at
 * most one sound through per timeBetweenSounds, and playSound plays the capped effect and stamps
 * last_time.
 */
using UnityEngine;

public class ChunkSoundOnCollision : MonoBehaviour 
{
	
	public Points.materialType soundOnCollision;
	public float maxVolumeSpeed = 5.0f;
	public float timeBetweenSounds = 1.0f;
	
	private float last_time;
	
	void OnCollisionEnter(Collision col)
	{
		if( GameState.Instance.initializedScene ) 
		{
			// This is the squared length. With maxVolumeSpeed 5, a relative velocity of length 2
			// gives 4, so the volume is 4/5 = 0.8, and length 3 gives 9, which is clamped to 5 for
			// full volume.
			float impactSpeed = col.relativeVelocity.sqrMagnitude;
			if(impactSpeed > maxVolumeSpeed) impactSpeed = maxVolumeSpeed;
			tryToPlaySound( impactSpeed / maxVolumeSpeed );
			
		}
	}
	
	public void playSound( float vol )
	{
		SoundManager.PlayCappedSFX( SoundManager.LoadFromGroup( soundOnCollision.ToString() ), Points.soundCappedID, SoundManager.GetVolumeSFX() * vol, SoundManager.GetPitchSFX(), this.transform.position );
		last_time = Time.time;
	}
	
	
	protected void tryToPlaySound( float vol )
	{
		if( vol < 0.15f ) vol = 0.15f;
		
		// last_time starts at zero, so nothing plays until timeBetweenSounds seconds into the
		// game.
		if( Time.time > last_time + timeBetweenSounds )
		{
			last_time = Time.time;
			playSound( vol );
		}
	}
	
}
