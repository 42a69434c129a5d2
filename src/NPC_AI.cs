using UnityEngine;

/// <summary>
/// An NPC's behaviour states, one per state stats class, and the cap id its sounds share so that
/// NPCs do not drown the scene.
/// </summary>
public class NPC_AI : MonoBehaviour
{
	public enum AiState
	{
		Idle, Normal, Freeroam, Follow, Chasing, Attack, Running, Randomrun, Tween, Dead
	}

	public static string getCappedID()
	{
		return "npcSounds";
	}
}
