using UnityEngine;

/// <summary>
/// Holds the movement stats of the character it sits on.
/// </summary>
public class WalkingStats : MonoBehaviour
{
	public WalkingStatsSerializable data = new WalkingStatsSerializable();
}
