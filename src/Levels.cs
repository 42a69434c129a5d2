using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The list of levels with their saved progress, the active level, and level loading through the
/// Loading scene. Kept across scene loads.
/// </summary>
public class Levels : MonoBehaviour
{
    private static Levels instance;

    public List<LevelData> levels;
    public int activeLevelIndex;
    public bool isLevelActive;

    /// <summary>
    /// Reuses the scene object named "LevelsSingleton", or creates one, and keeps it across scene
    /// loads.
    /// </summary>
    public static Levels Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = GameObject.Find("LevelsSingleton");
                if (go == null)
                {
                    go = new GameObject("LevelsSingleton");
                }
                instance = go.GetComponent<Levels>();
                if (instance == null)
                {
                    instance = go.AddComponent<Levels>();
                }
                DontDestroyOnLoad(go);
            }
            return instance;
        }
    }

    public LevelParams getActiveLevel()
    {
        return levels[activeLevelIndex].levelParams;
    }

    public LevelData getActiveLevelData()
    {
        return levels[activeLevelIndex];
    }

    /// <summary>
    /// Levels are matched by type, number and part number; -1 when none matches.
    /// </summary>
    public int getLevelIndex(LevelParams level)
    {
        for (int i = 0; i < levels.Count; i++)
        {
            if (levels[i].levelParams.makeString() == level.makeString())
            {
                return i;
            }
        }
        return -1;
    }

    public LevelData getLevelData(LevelParams level)
    {
        int index = getLevelIndex(level);
        return index < 0 ? null : levels[index];
    }

    public LevelPrefs getLevelPrefs(LevelParams level)
    {
        return getLevelData(level).levelPrefs;
    }

    /// <summary>
    /// Finds the level whose Level reward opens this one, with the points that reward needs and the
    /// stars those points give there. With none, the level itself with 0 points and stars is
    /// given out and false returned.
    /// </summary>
    public bool findUnlockRequirements(LevelParams level, out LevelUnlockRequirments unlockRequirements)
    {
        foreach (LevelData data in levels)
        {
            foreach (RewardData reward in data.rewards)
            {
                if (reward.type == RewardData.RewardType.Level && reward.levelParams.makeString() == level.makeString())
                {
                    int points = reward.pointsRequired;
                    int stars = (points >= data.pointsOneStar ? 1 : 0) + (points >= data.pointsTwoStar ? 1 : 0) + (points >= data.pointsThreeStar ? 1 : 0);
                    unlockRequirements = new LevelUnlockRequirments(data.levelParams, points, stars);
                    return true;
                }
            }
        }
        unlockRequirements = new LevelUnlockRequirments(level, 0, 0);
        return false;
    }

    /// <summary>
    /// The rewards of the level passed for the first time by this score: over the old record and
    /// not over the score.
    /// </summary>
    public List<RewardData> getRewardsFromScore(int oldRecord, int score, LevelParams level)
    {
        List<RewardData> rewards = new List<RewardData>();
        foreach (RewardData reward in getLevelData(level).rewards)
        {
            if (reward.pointsRequired > oldRecord && reward.pointsRequired <= score)
            {
                rewards.Add(reward);
            }
        }
        return rewards;
    }

    /// <summary>
    /// Makes the level active and opens the Loading scene, which then loads it. fromActiveLevel
    /// saves the level being left as the one the player comes from (for door spawn points);
    /// otherwise the arrival is plain. timeChallenge starts the level with a time challenge.
    /// </summary>
    public void loadLevel(LevelParams level, bool fromActiveLevel = false, bool timeChallenge = false)
    {
        if (fromActiveLevel && isLevelActive)
        {
            PrefsKeys.setDoorFrom(getActiveLevel());
        }
        else
        {
            PrefsKeys.setDoorFrom(new LevelParams(PrefsKeys.LevelType.Level, 0, 0));
        }
        PrefsKeys.setTimeChallengeActive(timeChallenge);
        activeLevelIndex = getLevelIndex(level);
        isLevelActive = true;
        Application.LoadLevel(SceneManager.loading);
    }

    /// <summary>
    /// A scene other than Loading and the active level's own means the level was left.
    /// </summary>
    void OnLevelWasLoaded()
    {
        if (isLevelActive && Application.loadedLevelName != SceneManager.loading && Application.loadedLevelName != getActiveLevelData().sceneName)
        {
            isLevelActive = false;
        }
    }

    public void actualLoadSelectedLevel()
    {
        Application.LoadLevel(getActiveLevelData().sceneName);
    }

    public void loadActiveLevelData()
    {
        loadDataFromPrefs(getActiveLevel());
    }

    public void loadDataFromPrefs()
    {
        foreach (LevelData data in levels)
        {
            loadDataFromPrefs(data.levelParams);
        }
    }

    public void loadDataFromPrefs(LevelParams level)
    {
        LevelPrefs p = new LevelPrefs();
        p.initialized = true;
        p.unlocked = PrefsKeys.getLevelKeyBool(level, PrefsKeys.LevelKey.Unlocked);
        p.purchased = PrefsKeys.getLevelKeyBool(level, PrefsKeys.LevelKey.Purchased);
        p.played = PrefsKeys.getLevelKeyBool(level, PrefsKeys.LevelKey.Played);
        long.TryParse(PrefsKeys.getLevelKeyString(level, PrefsKeys.LevelKey.LastPlayedTime), out p.lastPlayedTime);
        p.record = PrefsKeys.getLevelKeyInt(level, PrefsKeys.LevelKey.Record);
        p.stars = PrefsKeys.getLevelKeyInt(level, PrefsKeys.LevelKey.Stars);
        p.timesPlayed = PrefsKeys.getLevelKeyInt(level, PrefsKeys.LevelKey.TotalPlayedCnt);
        p.totalTime = PrefsKeys.getLevelKeyFloat(level, PrefsKeys.LevelKey.TotalTimePlayed);
        p.timeChallengesStarted = PrefsKeys.getLevelKeyInt(level, PrefsKeys.LevelKey.TotalTimeChallengeStarted);
        p.timeChallengesFinished = PrefsKeys.getLevelKeyInt(level, PrefsKeys.LevelKey.TotalTimeChallengeFinished);
        getLevelData(level).levelPrefs = p;
    }
}
