using UnityEngine;

/// <summary>
/// Sits on the player: any collision ends a jump's rise or fall in the movement controller.
/// </summary>
public class CollisionHandler : MonoBehaviour
{
	public MovementController moveController;

	void OnCollisionEnter(Collision col)
	{
		moveController.land();
	}
}
