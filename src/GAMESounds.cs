/// <summary>
/// Names of the game's shared sounds, and the cap id that limits how many of them play at once.
/// </summary>
public static class GAMESounds
{
	public const string CAPPED_ID = "gameSounds";
	public const string goldSound = "gold";
	public const string gemSound = "gem";
	public const string completedCombo = "combo_completed";
}
