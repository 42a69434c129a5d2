using System;

/// <summary>
/// A character's attack: the force of a hit and the time before the next one.
/// </summary>
[Serializable]
public class AttackPlayerStatsSerial
{
	public float force = 10f;
	public float coolDown = 1f;
}
