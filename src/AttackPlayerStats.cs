using UnityEngine;

/// <summary>
/// Holds the attack stats of the character it sits on.
/// </summary>
public class AttackPlayerStats : MonoBehaviour
{
	public AttackPlayerStatsSerial stats = new AttackPlayerStatsSerial();
}
