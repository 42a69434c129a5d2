using UnityEngine;

/// <summary>
/// Camera rig that follows the player and turns around it; the active camera sits behind the
/// player at the character's camera distance and look-at height.
/// </summary>
public class CameraController : MonoBehaviour
{
	public Transform activeCamera;

	private Transform target;
	private float yaw;

	public void setTarget(CharacterStats stats)
	{
		target = stats.transform;
		activeCamera.parent = transform;
		activeCamera.localPosition = new Vector3(0, stats.lookatHeight, -stats.cameraDistance);
		activeCamera.localRotation = Quaternion.identity;
		LateUpdate();
	}

	public void rotate(float degrees)
	{
		yaw += degrees;
		transform.rotation = Quaternion.Euler(0, yaw, 0);
	}

	public Transform getActiveCameraTransform()
	{
		return activeCamera;
	}

	void LateUpdate()
	{
		if (target != null)
		{
			transform.position = target.position;
		}
	}
}
