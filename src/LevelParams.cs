/// <summary>
/// Identifies a level by type, number and part number.
/// </summary>
[System.Serializable]
public class LevelParams
{
    public PrefsKeys.LevelType type;
    public int number;
    public int partNumber;

    public LevelParams()
    {
    }

    public LevelParams(PrefsKeys.LevelType type, int number, int partNumber)
    {
        this.type = type;
        this.number = number;
        this.partNumber = partNumber;
    }

    /// <summary>
    /// For example "House_1_0".
    /// </summary>
    public string makeString()
    {
        return type.ToString() + "_" + number + "_" + partNumber;
    }
}
