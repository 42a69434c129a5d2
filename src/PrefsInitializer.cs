using UnityEngine;

/// <summary>
/// Writes the first-run preferences once: characters and stuff as set in their singletons, the
/// levels unlocked by default, and the music and sound volumes that applySettingsFromPrefs applies.
/// </summary>
public class PrefsInitializer : MonoBehaviour
{
    private const string PREFS_INITIALIZED = "prefsInitialized";
    private const float DEFAULT_VOLUME = 1;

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
        PrefsKeysMain.setMusicVolume(DEFAULT_VOLUME);
        PrefsKeysMain.setSoundVolume(DEFAULT_VOLUME);
        PlayerPrefs.SetInt(PREFS_INITIALIZED, 1);
        PlayerPrefs.Save();
    }
}
