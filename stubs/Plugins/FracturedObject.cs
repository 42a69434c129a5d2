// Stand-in for the fracturing plug-in: a FracturedObject lists its chunk children; Explode detaches them
// (colliders on, rigidbodies non-kinematic).
using System.Collections.Generic;
using UnityEngine;

public class FracturedChunk : MonoBehaviour
{
	public bool IsDetachedChunk;
}

public class FracturedObject : MonoBehaviour
{
	public List<FracturedChunk> ListFracturedChunks = new List<FracturedChunk>();

	public void Explode(Vector3 position, float force)
	{
		foreach (FracturedChunk chunk in ListFracturedChunks)
		{
			chunk.IsDetachedChunk = true;
			if (chunk.collider != null)
			{
				chunk.collider.enabled = true;
			}
			if (chunk.rigidbody != null)
			{
				chunk.rigidbody.isKinematic = false;
			}
		}
	}
}
