/*
 * Breaks an object into chunks on demand. Awake caches the FracturedObject, and fractureObject
 * does the rest: it turns off the whole object's collider, detaches it, explodes it with a random
 * force, enables the chunk colliders, reveals additionalChunks, and finally stops the original
 * rigidbody.
 */
using UnityEngine;
using System.Collections.Generic;

public class customFracture : MonoBehaviour 
{
	protected FracturedObject fObj;
	public bool findChildrenColliders;
	public List<GameObject> additionalChunks;
	void Awake()
	{
		fObj = this.gameObject.GetComponent<FracturedObject>();
	}
	public void fractureObject()
	{
		// Without a FracturedObject nothing changes, and the object's own collider stays on.
		if(fObj == null) 
			return;
		collider.enabled = false;
		fObj.transform.parent = null;
		// The force scales with mass: with mass 2 and Random.value 0.5 it is (15 + 17.5) × 2 = 65,
		// applied at the local center of mass offset by the world position.
		fObj.Explode(rigidbody.centerOfMass + transform.position,(15 + Random.value * 35)* rigidbody.mass);//aplica força
		rigidbody.useGravity = false;
		for (int i = 0, l = fObj.ListFracturedChunks.Count; i < l; i++)
		{
			if(fObj.ListFracturedChunks[i].collider != null)
			{
				fObj.ListFracturedChunks[i].collider.enabled = true;
			}
			if(findChildrenColliders)
			{
				// When findChildrenColliders is set, box colliders nested under each chunk are
				// turned on as well, for chunks whose collision shapes sit on child objects.
				BoxCollider[] boxes =fObj.ListFracturedChunks[i].gameObject.GetComponentsInChildren<BoxCollider>();
				if(boxes != null)
				{
					
					foreach(BoxCollider b in boxes)
					{
						b.enabled = true;
					}
				}
			}
		}
		// Each extra chunk becomes solid, dynamic and visible, whichever of those components it
		// has.
		if(additionalChunks != null && additionalChunks.Count > 0)
		{
			for(int i = 0; i < additionalChunks.Count;i++)
			{
				if(additionalChunks[i].collider != null)
				{
					additionalChunks[i].collider.enabled = true;
				}
				if(additionalChunks[i].rigidbody != null)
				{
					additionalChunks[i].rigidbody.isKinematic = false;
				}
				if (additionalChunks[i].renderer != null)
				{
					additionalChunks[i].renderer.enabled = true;
				}
			}
		}
		// Zeroing velocity and spin after the explosion, with gravity already off, keeps the
		// emptied original body from drifting.
		rigidbody.velocity = Vector3.zero;//freiar
		rigidbody.angularVelocity = Vector3.zero;//frear
	}
}
