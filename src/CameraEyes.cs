using UnityEngine;

/// <summary>
/// Eyelids in front of the camera: closing shows them, opening hides them.
/// </summary>
public class CameraEyes : MonoBehaviour
{
	public GameObject eyelids;

	public void closeEyes()
	{
		NGUITools.SetActive(eyelids, true);
	}

	public void openEyes()
	{
		NGUITools.SetActive(eyelids, false);
	}
}
