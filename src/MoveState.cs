using UnityEngine;

/// <summary>
/// The player's movement state for the scene. Walking is free play, so switching to Walk also ends
/// the cinematic state. isMoving tells that the scene allows movement.
/// </summary>
public class MoveState : MonoBehaviour
{
	public enum moveState
	{
		None, Walk
	}

	private static MoveState instance;
	private moveState state = moveState.None;
	public bool isMoving = false;

	/// <summary>
	/// Reuses an object named MoveState or creates one; it does not survive scene loads.
	/// </summary>
	public static MoveState Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject go = GameObject.Find("MoveState");
				if (go == null)
				{
					go = new GameObject("MoveState");
				}
				instance = go.GetComponent<MoveState>();
				if (instance == null)
				{
					instance = go.AddComponent<MoveState>();
				}
			}
			return instance;
		}
	}

	public moveState currentMoveState
	{
		get
		{
			return state;
		}
		set
		{
			state = value;
			if (state == moveState.Walk)
			{
				GameState.Instance.cinematicAcive = false;
			}
		}
	}
}
