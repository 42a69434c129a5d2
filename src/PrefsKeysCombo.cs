/// <summary>
/// Stores whether a combo has been finished as an int through SimpleCrypt under comboBase plus the
/// combo ID, with 1 meaning finished. The level overloads append the level's main key from
/// PrefsKeys so each level keeps its own flag. A missing key reads as 0, so it counts as not
/// finished.
/// </summary>
public static class PrefsKeysCombo {

    public static string comboBase = "combo_";

    public static bool getComboFinished(string comboID)
    {
        string key = comboBase + comboID;
        if (SimpleCrypt.GetInt(key, 0) == 1)
        {
            return true;
        }
        return false;
    }

    public static bool getComboFinished(string comboID, LevelParams level)
    {
        comboID += PrefsKeys.getLevelMainKey(level.type, level.number, level.partNumber);
        return getComboFinished(comboID);
    }
    public static void setComboFinished(string comboID, bool value)
    {
        string key = comboBase + comboID;
        if (value)
        {
            SimpleCrypt.SetInt(key, 1);
        }
        else
        {
            SimpleCrypt.SetInt(key, 0);
        }
    }


    public static void setComboFinished(string comboID, bool value, LevelParams level) {
        comboID += PrefsKeys.getLevelMainKey(level.type, level.number, level.partNumber);
        setComboFinished(comboID, value);
    }
}
