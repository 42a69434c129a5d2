/*
 * Reads and writes player-wide values that are not tied to a level or item: gold and gems,
 * settings such as volume, quality and sensitivity, and running counters. Each value sits under
 * one fixed key; counters are raised through addInt and addFloat, which read the stored number and
 * write it back with the amount added. Gold and gems go through SimpleCrypt, which stores them in
 * PlayerPrefs under the same plain keys. Bools are stored as 1 or 0.
 */
using UnityEngine;

/// <summary>
/// Preference keys for the player's money, settings and app-wide counters.
/// </summary>
public static class PrefsKeysMain
{
    /// <summary>
    /// These strings are the stored keys themselves and share PlayerPrefs with the keys of
    /// PrefsKeys, so changing one loses its saved value and each must differ from every other key.
    /// </summary>
    private const string GOLD = "gold";
    private const string GEMS = "gems";
    private const string FIRST_LAUNCH = "firstLaunch";
    private const string MUSIC_VOLUME = "musicVolume";
    private const string SOUND_VOLUME = "soundVolume";
    private const string QUALITY = "quality";
    private const string SENSITIVITY = "sensitivity";
    private const string REPLAYS_ON = "replaysOn";
    private const string ADS_ENABLED = "adsEnabled";
    private const string LAUNCH_CNT = "launchCnt";
    private const string SCENES_LOADED = "scenesLoaded";
    private const string LEVELS_LOADED = "levelsLoaded";
    private const string TOTAL_APP_ACTIVE_CNT = "totalAppActiveCnt";
    private const string TOTAL_GOLD_BOUGHT = "totalGoldBought";
    private const string TOTAL_GEMS_BOUGHT = "totalGemsBought";
    private const string TOTAL_GOLD_SPENT = "totalGoldSpent";
    private const string TOTAL_GEMS_SPENT = "totalGemsSpent";
    private const string TOTAL_TIME_PLAYED = "totalTimePlayed";
    private const string TOTAL_TIME_APP_ACTIVE = "totalTimeAppActive";
    private const string SUCCESS_FB_SHARES = "successFBShares";
    private const string REWARDED_FB_SHARES = "rewardedFBShares";
    private const string RATER_ASKED_COUNT = "raterAskedCount";
    private const string RATER_ASKED_AT_SCENE_COUNT = "raterWasAskedAtSceneCount";
    private const string RATER_YES_CLICKED = "raterYesWasClicked";

    private static void addInt(string key, int value)
    {
        // An unset key counts as 0, so adding 3 first stores 3 and adding 3 again stores 6; a
        // negative value subtracts.
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + value);
    }

    private static void addFloat(string key, float value)
    {
        PlayerPrefs.SetFloat(key, PlayerPrefs.GetFloat(key, 0) + value);
    }

    #region money
    public static int getGold(int defaultValue = 0)
    {
        // SimpleCrypt.GetInt hands the same key and default to PlayerPrefs.GetInt.
        return SimpleCrypt.GetInt(GOLD, defaultValue);
    }

    public static void setGold(int gold)
    {
        SimpleCrypt.SetInt(GOLD, gold);
    }

    public static void addGold(int gold)
    {
        // Starts from 0 when unset, so gold 100 plus -30 stores 70; the sum is not limited, so it
        // can go below zero.
        setGold(getGold() + gold);
    }

    public static int getGems(int defaultValue = 0)
    {
        return SimpleCrypt.GetInt(GEMS, defaultValue);
    }

    public static void setGems(int gems)
    {
        SimpleCrypt.SetInt(GEMS, gems);
    }

    public static void addGems(int gems)
    {
        setGems(getGems() + gems);
    }
    #endregion

    #region settings
    /// <summary>
    /// True until the first game has started.
    /// </summary>
    public static bool getFirstLaunch()
    {
        // The default of 1 makes the value true before anything has been stored.
        return PlayerPrefs.GetInt(FIRST_LAUNCH, 1) == 1;
    }

    public static void setFirstLaunch(bool value)
    {
        PlayerPrefs.SetInt(FIRST_LAUNCH, value ? 1 : 0);
    }

    public static float getMusicVolume(float defaultValue)
    {
        // PrefsInitializer stores 1 here on first run, so the default passed in matters only
        // before that.
        return PlayerPrefs.GetFloat(MUSIC_VOLUME, defaultValue);
    }

    public static void setMusicVolume(float volume)
    {
        PlayerPrefs.SetFloat(MUSIC_VOLUME, volume);
    }

    public static float getSoundVolume(float defaultValue)
    {
        return PlayerPrefs.GetFloat(SOUND_VOLUME, defaultValue);
    }

    public static void setSoundVolume(float volume)
    {
        PlayerPrefs.SetFloat(SOUND_VOLUME, volume);
    }

    public static int getQuality(int defaultValue)
    {
        // QualityController reads this with default 0 and waits 1 + 0.5 × level seconds before a
        // level starts, so level 2 gives 2 seconds.
        return PlayerPrefs.GetInt(QUALITY, defaultValue);
    }

    public static void setQuality(int quality)
    {
        PlayerPrefs.SetInt(QUALITY, quality);
    }

    public static float getSensitivity(float defaultValue)
    {
        return PlayerPrefs.GetFloat(SENSITIVITY, defaultValue);
    }

    public static void setSensitivity(float sensitivity)
    {
        PlayerPrefs.SetFloat(SENSITIVITY, sensitivity);
    }

    public static bool getReplaysOn()
    {
        // Replays count as on until set off, by the default of 1.
        return PlayerPrefs.GetInt(REPLAYS_ON, 1) == 1;
    }

    public static void setReplaysOn(bool value)
    {
        PlayerPrefs.SetInt(REPLAYS_ON, value ? 1 : 0);
    }

    /// <summary>
    /// True until a purchase turns ads off.
    /// </summary>
    public static bool getAdsEnabled()
    {
        return PlayerPrefs.GetInt(ADS_ENABLED, 1) == 1;
    }

    public static void setAdsEnabled(bool value)
    {
        PlayerPrefs.SetInt(ADS_ENABLED, value ? 1 : 0);
    }
    #endregion

    #region counters
    public static void addLaunchCnt(int cnt)
    {
        addInt(LAUNCH_CNT, cnt);
    }

    public static void addScenesLoaded(int cnt)
    {
        addInt(SCENES_LOADED, cnt);
    }

    public static int getLevelsLoaded(int defaultValue)
    {
        return PlayerPrefs.GetInt(LEVELS_LOADED, defaultValue);
    }

    public static void addLevelsLoaded(int cnt)
    {
        addInt(LEVELS_LOADED, cnt);
    }

    public static void addTotalAppActiveCnt(int cnt)
    {
        addInt(TOTAL_APP_ACTIVE_CNT, cnt);
    }

    public static void addTotalGoldBought(int cnt)
    {
        addInt(TOTAL_GOLD_BOUGHT, cnt);
    }

    public static void addTotalGemsBought(int cnt)
    {
        addInt(TOTAL_GEMS_BOUGHT, cnt);
    }

    public static void addTotalGoldSpent(int cnt)
    {
        addInt(TOTAL_GOLD_SPENT, cnt);
    }

    public static void addTotalGemsSpent(int cnt)
    {
        addInt(TOTAL_GEMS_SPENT, cnt);
    }

    public static void addTotalTimePlayed(float time)
    {
        // Times go through addFloat, so fractions accumulate instead of being rounded to whole
        // numbers.
        addFloat(TOTAL_TIME_PLAYED, time);
    }

    public static void addTotalTimeAppActive(float time)
    {
        addFloat(TOTAL_TIME_APP_ACTIVE, time);
    }

    public static void addSuccessFBShares(int cnt)
    {
        addInt(SUCCESS_FB_SHARES, cnt);
    }

    public static void addRewardedFBShares(int cnt)
    {
        addInt(REWARDED_FB_SHARES, cnt);
    }

    public static void increaseRaterAskedCount(int cnt)
    {
        addInt(RATER_ASKED_COUNT, cnt);
    }

    public static void setRaterWasAskedAtSceneCount(int cnt)
    {
        // Unlike the other rater values this one is overwritten, not added to.
        PlayerPrefs.SetInt(RATER_ASKED_AT_SCENE_COUNT, cnt);
    }

    public static void setRaterYesWasClicked(bool value)
    {
        PlayerPrefs.SetInt(RATER_YES_CLICKED, value ? 1 : 0);
    }
    #endregion
}
