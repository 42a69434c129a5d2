using UnityEngine;

/// <summary>
/// Tells the scene's NPCs which transform is the player.
/// </summary>
public class NPCController : MonoBehaviour
{
	public Transform player;

	public void setPlayerObject(Transform playerTransform)
	{
		player = playerTransform;
	}
}
