using UnityEngine;

/// <summary>
/// Turns its object by rotationSpeed degrees a second around each axis.
/// </summary>
public class SimpleRotate : MonoBehaviour
{
	public Vector3 rotationSpeed = new Vector3(0, 90, 0);

	void Update()
	{
		transform.Rotate(rotationSpeed * Time.deltaTime);
	}
}
