using UnityEngine;

public class simpleLookat : MonoBehaviour {

	public Transform target;
	
	void LateUpdate() {
	    // Runs after movement so it faces the target's final position for the frame.
	    transform.LookAt(target);
	}
}
