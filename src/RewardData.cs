/// <summary>
/// A reward: money, an item or a level. In a level's rewards list it is given once a score of
/// pointsRequired is first reached there.
/// </summary>
[System.Serializable]
public class RewardData
{
    public enum RewardType
    {
        None,
        Money,
        Stuff,
        Level
    }

    public RewardType type;
    public int pointsRequired;

    //Money: gold and gems, or a random amount from min to them when resourcesRandom is set
    public int gold;
    public int gems;
    public int minGold;
    public int minGems;
    public bool resourcesRandom;

    public LevelParams levelParams;

    public PrefsKeys.StuffType stuffType;
    public int stuffIndex;
}
