/*
 * Maps each piece of saved game progress to a PlayerPrefs key and reads or writes it, so callers
 * pass enums, LevelParams and ids instead of building strings. Keys are built from fixed prefixes,
 * enum names or numbers, and level or item numbers. The getter and setter of a value build its key
 * the same way, so they meet on one entry. Bools are stored as the ints 1 and 0, and getters fall
 * back to a default when a key was never written. Nothing here calls PlayerPrefs.Save;
 * PrefsInitializer.initializeAll does so after its first-run writes.
 */
using UnityEngine;

/// <summary>
/// Preference keys for the player's progress: selected and owned stuff, levels, doors, spawners
/// and time challenges. Level keys start with the level's main key, stuff keys with its type and
/// index, so each level and item keeps its own values.
/// </summary>
public static class PrefsKeys
{
    /// <summary>
    /// Stuff keys use this enum's number, not its name, so reordering these members moves saved
    /// values to other items. Cat shares Character's number 0, so both read and write the same
    /// entries.
    /// </summary>
    public enum StuffType
    {
        Character,
        Hat,
        Collar,
        Glasses,
        Shoes,
        Cat = Character
    }

    public enum StuffKey
    {
        /// <summary>
        /// Stuff keys end with the member's name, e.g. Visible, so renaming a member leaves the
        /// values saved under the old name unread.
        /// </summary>
        Unlocked,
        Visible,
        Purchased
    }

    /// <summary>
    /// Level is no real level: it marks a plain arrival, not through a door.
    /// </summary>
    public enum LevelType
    {
        /// <summary>
        /// getLevelMainKey writes the type by name while setDoorFrom writes it by number, so both
        /// renaming and reordering these members change what saved data means.
        /// </summary>
        Map,
        House,
        Garden,
        Level
    }

    public enum LevelKey
    {
        /// <summary>
        /// Level keys end with the member's name (see getLevelKey), so a rename leaves earlier
        /// values behind under the old key.
        /// </summary>
        Unlocked,
        Purchased,
        Played,
        LastPlayedTime,
        Record,
        Stars,
        TotalPlayedCnt,
        TotalTimePlayed,
        TotalTimeChallengeStarted,
        TotalTimeChallengeFinished
    }

    /// <summary>
    /// The door, spawn, stuff and selected-stuff prefixes end in an underscore because more key
    /// text is appended to them; the others are complete keys.
    /// </summary>
    private const string SELECTED_STUFF = "selectedStuff_";
    private const string STUFF = "stuff_";
    private const string DOOR_FROM = "doorFrom_";
    private const string DOOR_DISPLAYED = "doorDisplayed_";
    private const string TIME_CHALLENGE_ACTIVE = "timeChallengeActive";
    private const string TIME_CHALLENGES_STARTED = "timeChallengesStarted";
    private const string TIME_CHALLENGES_FINISHED = "timeChallengesFinished";
    private const string SPAWN_COUNT = "spawnCount_";
    private const string SPAWN_EVENT_COUNT = "spawnEventCount_";
    private const string FORCE_CHARACTER_UPGRADE = "forceCharacterUpgrade";
    private const string CHARACTER_FORCE_TO_BUY_INDEX = "characterForceToBuyIndex";
    private const string TIME_TO_UPGRADE_SHOWN = "timeToUpgradeShown";
    private const string TOTAL_POINTS_FREE_PLAY = "totalPointsFreePlay";
    private const string TOTAL_POINTS_TIME_CHALLENGE = "totalPointsTimeChallenge";

    #region stuff
    public static int getSelectedStuff(StuffType type, int defaultValue = 0)
    {
        return PlayerPrefs.GetInt(SELECTED_STUFF + (int)type, defaultValue);
    }

    public static void setSelectedStuff(StuffType type, int index)
    {
        PlayerPrefs.SetInt(SELECTED_STUFF + (int)type, index);
    }

    private static string getStuffKey(StuffType type, int index, StuffKey key)
    {
        // For type Hat, index 3 and key Visible this gives stuff_1_3_Visible: the type is written
        // as its number, the key as its name.
        return STUFF + (int)type + "_" + index + "_" + key;
    }

    public static bool getStuffParam(StuffType type, int index, StuffKey key)
    {
        return PlayerPrefs.GetInt(getStuffKey(type, index, key), 0) == 1;
    }

    public static void saveStuffKey(StuffType type, int index, StuffKey key, bool value)
    {
        PlayerPrefs.SetInt(getStuffKey(type, index, key), value ? 1 : 0);
    }

    public static StuffParams getStuffParams(StuffType type, int index)
    {
        // Builds a fresh StuffParams from the three saved flags, each false when never written;
        // saveStuff writes the same three back.
        StuffParams p = new StuffParams();
        p.type = type;
        p.index = index;
        p.unlocked = getStuffParam(type, index, StuffKey.Unlocked);
        p.visible = getStuffParam(type, index, StuffKey.Visible);
        p.purchased = getStuffParam(type, index, StuffKey.Purchased);
        return p;
    }

    public static void saveStuff(StuffParams p)
    {
        saveStuffKey(p.type, p.index, StuffKey.Unlocked, p.unlocked);
        saveStuffKey(p.type, p.index, StuffKey.Visible, p.visible);
        saveStuffKey(p.type, p.index, StuffKey.Purchased, p.purchased);
    }
    #endregion

    #region levels
    public static string getLevelMainKey(LevelType type, int number, int partNumber)
    {
        // The type is written by name, so House, 1, 0 gives level_House_1_0. Door and spawn keys
        // reuse this string too, so changing its format moves all their saved values.
        return "level_" + type + "_" + number + "_" + partNumber;
    }

    private static string getLevelKey(LevelParams level, LevelKey key)
    {
        // Appends the LevelKey name: for House 1 part 0 and Stars the key is
        // level_House_1_0_Stars.
        return getLevelMainKey(level.type, level.number, level.partNumber) + "_" + key;
    }

    /// <summary>
    /// Bools are kept as 1 or 0, so a key can be read and written both as bool and as int.
    /// </summary>
    public static bool getLevelKeyBool(LevelParams level, LevelKey key)
    {
        return getLevelKeyInt(level, key) == 1;
    }

    public static void setLevelKeyBool(LevelParams level, LevelKey key, bool value)
    {
        setLevelKeyInt(level, key, value ? 1 : 0);
    }

    public static int getLevelKeyInt(LevelParams level, LevelKey key)
    {
        // Unwritten level values read as 0, so a level counts as locked, unplayed and without
        // record until something sets them.
        return PlayerPrefs.GetInt(getLevelKey(level, key), 0);
    }

    public static void setLevelKeyInt(LevelParams level, LevelKey key, int value)
    {
        PlayerPrefs.SetInt(getLevelKey(level, key), value);
    }

    public static float getLevelKeyFloat(LevelParams level, LevelKey key)
    {
        return PlayerPrefs.GetFloat(getLevelKey(level, key), 0);
    }

    public static void setLevelKeyFloat(LevelParams level, LevelKey key, float value)
    {
        PlayerPrefs.SetFloat(getLevelKey(level, key), value);
    }

    public static string getLevelKeyString(LevelParams level, LevelKey key)
    {
        return PlayerPrefs.GetString(getLevelKey(level, key), string.Empty);
    }

    public static void setLevelKeyString(LevelParams level, LevelKey key, string value)
    {
        PlayerPrefs.SetString(getLevelKey(level, key), value);
    }
    #endregion

    #region doors
    /// <summary>
    /// The level the player comes from through a door; type Level when arriving plainly.
    /// </summary>
    public static LevelParams getDoorFrom()
    {
        // Each part has its own key and default; with nothing saved the result is type Level,
        // number 0, part 0. The type is kept as its int, so it depends on LevelType's member
        // order.
        return new LevelParams((LevelType)PlayerPrefs.GetInt(DOOR_FROM + "type", (int)LevelType.Level),
            PlayerPrefs.GetInt(DOOR_FROM + "number", 0), PlayerPrefs.GetInt(DOOR_FROM + "partNumber", 0));
    }

    public static void setDoorFrom(LevelParams level)
    {
        PlayerPrefs.SetInt(DOOR_FROM + "type", (int)level.type);
        PlayerPrefs.SetInt(DOOR_FROM + "number", level.number);
        PlayerPrefs.SetInt(DOOR_FROM + "partNumber", level.partNumber);
    }

    private static string getDoorDisplayedKey(LevelParams level, LevelParams levelToOpen)
    {
        // Joins both main keys, so the flag is kept per pair of levels: from House 0 part 0 to
        // Garden 0 part 0 it is doorDisplayed_level_House_0_0_level_Garden_0_0.
        return DOOR_DISPLAYED + getLevelMainKey(level.type, level.number, level.partNumber)
            + "_" + getLevelMainKey(levelToOpen.type, levelToOpen.number, levelToOpen.partNumber);
    }

    public static bool getDoorDisplayed(LevelParams level, LevelParams levelToOpen)
    {
        return PlayerPrefs.GetInt(getDoorDisplayedKey(level, levelToOpen), 0) == 1;
    }

    public static void setDoorDisplayed(LevelParams level, LevelParams levelToOpen, bool value)
    {
        PlayerPrefs.SetInt(getDoorDisplayedKey(level, levelToOpen), value ? 1 : 0);
    }
    #endregion

    #region time challenges
    public static bool getTimeChallengeActiv()
    {
        return PlayerPrefs.GetInt(TIME_CHALLENGE_ACTIVE, 0) == 1;
    }

    public static void setTimeChallengeActive(bool value)
    {
        PlayerPrefs.SetInt(TIME_CHALLENGE_ACTIVE, value ? 1 : 0);
    }

    public static int getTimeChallengesStarted(int defaultValue = 0)
    {
        return PlayerPrefs.GetInt(TIME_CHALLENGES_STARTED, defaultValue);
    }

    public static void setTimeChallengesStarted(int value)
    {
        PlayerPrefs.SetInt(TIME_CHALLENGES_STARTED, value);
    }

    public static int getTimeChallengesFinished(int defaultValue = 0)
    {
        return PlayerPrefs.GetInt(TIME_CHALLENGES_FINISHED, defaultValue);
    }

    public static void setTimeChallengesFinished(int value)
    {
        PlayerPrefs.SetInt(TIME_CHALLENGES_FINISHED, value);
    }
    #endregion

    #region spawners
    public static int getSpawnCount(string id, int defaultValue)
    {
        return PlayerPrefs.GetInt(SPAWN_COUNT + id, defaultValue);
    }

    public static int getSpawnCount(string id, int defaultValue, LevelParams level)
    {
        // The level overloads append the level's main key to the id with no separator, so id x in
        // House 0 part 0 is counted under spawnCount_xlevel_House_0_0, apart from the plain id x.
        return getSpawnCount(id + getLevelMainKey(level.type, level.number, level.partNumber), defaultValue);
    }

    public static void increaseSpawnCount(string id, int value)
    {
        // Reads the current count, 0 when unset, and writes it back plus value; a negative value
        // lowers it.
        PlayerPrefs.SetInt(SPAWN_COUNT + id, getSpawnCount(id, 0) + value);
    }

    public static void increaseSpawnCount(string id, int value, LevelParams level)
    {
        increaseSpawnCount(id + getLevelMainKey(level.type, level.number, level.partNumber), value);
    }

    public static int getSpawnEventCount(string id, int defaultValue)
    {
        return PlayerPrefs.GetInt(SPAWN_EVENT_COUNT + id, defaultValue);
    }

    public static int getSpawnEventCount(string id, int defaultValue, LevelParams level)
    {
        return getSpawnEventCount(id + getLevelMainKey(level.type, level.number, level.partNumber), defaultValue);
    }

    public static void setSpawnEventCount(string id, int value)
    {
        // Overwrites the count instead of adding to it, unlike increaseSpawnCount.
        PlayerPrefs.SetInt(SPAWN_EVENT_COUNT + id, value);
    }

    public static void setSpawnEventCount(string id, int value, LevelParams level)
    {
        setSpawnEventCount(id + getLevelMainKey(level.type, level.number, level.partNumber), value);
    }
    #endregion

    #region upgrade
    public static bool getForceingCharacterUpgrade(int defaultValue)
    {
        // The default is an int and the result is true only when the stored or default value is
        // exactly 1, so a default of 0 or 2 gives false.
        return PlayerPrefs.GetInt(FORCE_CHARACTER_UPGRADE, defaultValue) == 1;
    }

    public static void setForceingCharacterUpgrade(bool value)
    {
        PlayerPrefs.SetInt(FORCE_CHARACTER_UPGRADE, value ? 1 : 0);
    }

    public static int getCharacterForceToBuyIndex(int defaultValue)
    {
        return PlayerPrefs.GetInt(CHARACTER_FORCE_TO_BUY_INDEX, defaultValue);
    }

    public static void setTimeToUpgradeShown(bool value)
    {
        PlayerPrefs.SetInt(TIME_TO_UPGRADE_SHOWN, value ? 1 : 0);
    }
    #endregion

    public static void addTotalPointsFreePlay(int points)
    {
        // Adds to the running total, starting from 0 when the key is unset.
        PlayerPrefs.SetInt(TOTAL_POINTS_FREE_PLAY, PlayerPrefs.GetInt(TOTAL_POINTS_FREE_PLAY, 0) + points);
    }

    public static void addTotalPointsTimeChallenge(int points)
    {
        PlayerPrefs.SetInt(TOTAL_POINTS_TIME_CHALLENGE, PlayerPrefs.GetInt(TOTAL_POINTS_TIME_CHALLENGE, 0) + points);
    }
}
