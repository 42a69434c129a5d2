using System;

/// <summary>
/// A character's movement speeds: ground speed and the upward speed of a jump.
/// </summary>
[Serializable]
public class WalkingStatsSerializable
{
	public float RUN_SPEED = 2f;
	public float JUMP_SPEED = 4f;
}
