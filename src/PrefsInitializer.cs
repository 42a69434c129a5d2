using UnityEngine;

/// <summary>
/// Writes the first-run preferences once: characters and stuff as set in their singletons, the
/// levels unlocked by default, no accessories selected and the default quality.
/// </summary>
public class PrefsInitializer : MonoBehaviour
{
    private const string PREFS_INITIALIZED = "prefsInitialized";
    private const int DEFAULT_QUALITY = 2;

    public void initializeAll()
    {
        if (PlayerPrefs.GetInt(PREFS_INITIALIZED, 0) == 1)
        {
            return;
        }
        MainCharacters.Instance.saveCharacters();
        StuffSingleton.Instance.saveAllStuff();
        foreach (LevelData level in Levels.Instance.levels)
        {
            if (level.unlockedByDefault)
            {
                PrefsKeys.setLevelKeyBool(level.levelParams, PrefsKeys.LevelKey.Unlocked, true);
            }
        }
        PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Hat, -1);
        PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Collar, -1);
        PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Glasses, -1);
        PrefsKeysMain.setQuality(DEFAULT_QUALITY);
        PlayerPrefs.SetInt(PREFS_INITIALIZED, 1);
        PlayerPrefs.Save();
    }
}
