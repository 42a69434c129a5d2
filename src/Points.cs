/*
 * Scores a physics object once, after it has been knocked away from where it started, and plays
 * impact sounds chosen by its material. Collisions start a half-second poll of the distance from
 * startPosition; once that exceeds messDistance, sendPointsInfo reports PointsForMess to the Combo
 * on the parent or grandparent, or straight to PointController if there is none. Sounds are
 * throttled by timeBetweenSounds and scaled by impact speed.
 */
using UnityEngine;

public class Points : MonoBehaviour {
	protected bool addedPoints;
	public int PointsForMess = 1;
	public float messDistance = 0.1f; // point info will be sent when current position is distant from startPosition by this value
	protected float messDistanceSqr = 0.01f;
	
	public float timeBetweenSounds = 0.2f;
	public float maxVolumeSpeed = 5f;
	
	public materialType soundOnCollision;
	public static string soundCappedID = "RigidbodySounds";
	
	public enum materialType {
		Book,
		Metal,
		Wood,
		Ceramic,
		Plastic,
		Glass,
		Paper,
		Organic,
		Electronic,
		BalloonPop
	}
	
	public Color color = Color.white;
	public string displayName = string.Empty;
	
	protected Vector3 startPosition;
	protected Transform _transform;
	
	protected float last_time;
	
	private Combo combo;
	
	public bool displayGrandparent = false;
	
	

	void OnCollisionEnter(Collision col){
		if (GameState.Instance.initializedScene){
			if (!addedPoints){
				StartCheck();
			}
			// Squared speed is clamped to maxVolumeSpeed and divided by it, giving 0 to 1; a
			// relative speed of 2 with maxVolumeSpeed 5 gives 4/5 = 0.8.
			float sqVelo = col.relativeVelocity.sqrMagnitude; 
			if (sqVelo > maxVolumeSpeed){
				sqVelo = maxVolumeSpeed;
			}
			tryToPlaySound(sqVelo / maxVolumeSpeed);
		}
	}
	
	void OnCollisionExit(Collision col){
		if (GameState.Instance.initializedScene && !addedPoints ){	//addedPoints must be false
			StartCheck();
		}
	}
	
	protected void tryToPlaySound(float vol) {
		if (Time.time > last_time + timeBetweenSounds) {
			last_time = Time.time;
			playSound(vol);
		}
	}
	
	// Use this for initialization
	public void Awake () {
		refreshParent();
		addedPoints = false;
		messDistanceSqr = messDistance * messDistance;
		// Backdating last_time lets the first collision sound play at once when timeBetweenSounds
		// is under two seconds.
		last_time = Time.time - 2;
		_transform = transform;
		startPosition = _transform.position;
		// The Combo lookup runs again after a random 0.1 to 1.1 seconds, so a parent set after
		// Awake is also picked up.
		Invoke("refreshParent", Random.value + 0.1f);
	}
	
	/// <summary>
	/// Only the direct parent and, when it has no Combo, the grandparent are searched.
	/// </summary>
	private void refreshParent () {
		Transform parent = transform.parent;
		if (parent != null){
			combo = parent.GetComponent<Combo>();
			if (combo == null){
				parent = parent.parent;
				if (parent != null){
					combo = parent.GetComponent<Combo>();
				}
			}
		}
	}
	
	// Call when object's states are changed
	public void correctStartPosition() {
		startPosition = _transform.position;
	}
	
	void StartCheck() {
		// Polling starts after a random offset of up to 0.1 s and repeats every 0.5 s.
		float delay = Random.Range(0f, 0.1f);
		InvokeRepeating("checkMess", delay, 0.5f);
	}
	
	void checkMess () {
		// Squared distances are compared; the default messDistance of 0.1 becomes 0.01.
		if ((startPosition - _transform.position).sqrMagnitude > messDistanceSqr) {
			sendPointsInfo();
			CancelInvoke("checkMess");
		}
	}
	
	public void sendPointsInfo(){
		
		// addedPoints limits scoring to once per object.
		if (addedPoints){
			return;
		}
		
		string name = displayName;
		// Falls back to the object's own name when displayName is empty.
		if (name == null || name == string.Empty){
			name = _transform.name;
		}
		
		addedPoints = true;
		if (combo != null){
			combo.objectHit(PointsForMess, name, color );
		}else{
			if (PointController.Instance != null){
				PointController.Instance.addPoints(PointsForMess,name,color);
			}
		}
	}

	public void playSound(float vol) {
		// Plays sound clip associated with this particular crash type material
		SoundManager.PlayCappedSFX(SoundManager.LoadFromGroup(soundOnCollision.ToString()),
									soundCappedID,
									SoundManager.GetVolumeSFX() * vol,
									SoundManager.GetPitchSFX(),_transform.position);
		last_time = Time.time;
		
	}
	
	public void playSoundVelocity(float velo) {
		// Takes a plain speed rather than a squared one and clamps the ratio to 0 to 1.
		float vol = velo / maxVolumeSpeed ;
		
		if (vol > 1f){
			vol = 1f;
		}else if (vol < 0f){
			vol = 0;
		}
		
		// Plays sound clip associated with this particular crash type material
		SoundManager.PlayCappedSFX(SoundManager.LoadFromGroup(soundOnCollision.ToString()),
									soundCappedID,
									SoundManager.GetVolumeSFX() * vol,
									SoundManager.GetPitchSFX(),
									_transform.position);
		last_time = Time.time;
	}
}
