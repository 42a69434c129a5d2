/*
 * Changes a Rigidbody's isKinematic and useGravity once, on the first qualifying collision after
 * the scene is initialized: any hit from a layer in instantPointsMask, or a hit from
 * conditionalPointsMask faster than minVelocityToConditionalPoints.
 */
using UnityEngine;

public class SetRigidbodyOnCollision : MonoBehaviour {

	public LayerMask instantPointsMask;
	public LayerMask conditionalPointsMask;
	
	public float minVelocityToConditionalPoints = 3f;
	float minVeloSqr;
	
	public bool isKinematicAfterCollision = false;
	public bool useGravityAfterCollision;
	
	public Rigidbody objectRigidbodyToChange;
	
	bool doneChanges = false;
	
	// Use this for initialization
	void Start () {
		// Squared once so collisions compare against sqrMagnitude without a square root, e.g. 3
		// becomes 9.
		minVeloSqr = minVelocityToConditionalPoints * minVelocityToConditionalPoints;
		if(objectRigidbodyToChange == null && rigidbody != null){
			objectRigidbodyToChange = rigidbody;
		}
	}
	
	void OnCollisionEnter(Collision col){
		
		if(objectRigidbodyToChange == null){
			return;
		}
		
		if(GameState.Instance.initializedScene){
			float velo = col.relativeVelocity.sqrMagnitude;
			if(!doneChanges){
			
				int layer = col.gameObject.layer;
				// instant points
				if(((1 << layer) & instantPointsMask.value) != 0){
					doneChanges = true;
					objectRigidbodyToChange.isKinematic = isKinematicAfterCollision;
					objectRigidbodyToChange.useGravity = useGravityAfterCollision;
				}else if(((1 << layer) & conditionalPointsMask.value) != 0 && velo > minVeloSqr){
					doneChanges = true;
					objectRigidbodyToChange.isKinematic = isKinematicAfterCollision;
					objectRigidbodyToChange.useGravity = useGravityAfterCollision;				
				}
			}
		}
	}
}
