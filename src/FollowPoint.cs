/*
 * Each LateUpdate, snaps this object onto the target's position while following is on.
 */
using UnityEngine;

public class FollowPoint : MonoBehaviour {
	public Transform target;
	public bool shouldFollow = true;
	
	void LateUpdate()
	{
		if (target && shouldFollow)
		{
			transform.position = target.transform.position;
		}
	}
}
