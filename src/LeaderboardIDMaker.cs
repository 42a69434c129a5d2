using UnityEngine;

public class LeaderboardIDMaker : MonoBehaviour
{
    /// <summary>
    /// Joins type, number and part with underscores. For a type whose ToString is "T", number 2 and
    /// part 1, the result is "T_2_1".
    /// </summary>
    public static string getLeaderboardIdForLevel(LevelParams level)
    {
        string leaderboardID = level.type.ToString();
        leaderboardID += "_";
        leaderboardID += level.number;
        leaderboardID += "_";
        leaderboardID += level.partNumber;
        return leaderboardID;
    }
}
