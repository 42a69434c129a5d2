/*
 * Drives the settings screen. Start drops controls whose enable flag is off, loads saved values,
 * and pushes them into each remaining parent receiver through init. Child controls write user
 * changes back into their parent's floatValue. exit reads those values, saves them to prefs,
 * applies them and loads the main menu scene. The static applySettingsFromPrefs applies stored
 * prefs at most once per run.
 */
using UnityEngine;

public class SettingsController : MonoBehaviour 
{
	/// <summary>
	/// Static, so it is shared by all instances and keeps its value across scene loads. After the
	/// first applySettingsFromPrefs call, later calls do nothing.
	/// </summary>
	private static bool isInited = false;

	public SettingsGUIReceiverParent GameSound;
	public SettingsGUIReceiverParent GameMusic;
	public SettingsGUIReceiverParent GameQuality;
	public SettingsGUIReceiverParent GameSensitivity;
	public SettingsGUIReceiverParent GameEveryplay;

	/// <summary>
	/// A false flag nulls the matching control in Start. That setting is then neither shown nor
	/// read back, so its field keeps the loaded value, which saveSettings writes back unchanged.
	/// </summary>
	public bool GameSoundEnabled = true;
	public bool GameMusicEnabled = true;
	public bool GameQualityEnabled = true;
	public bool GameSensitivityEnabled = true;
	public bool GameEveryplayEnabled = true;

	public float SoundVolume = 1.0f;
	public float MusicVolume = 1.0f;
	/// <summary>
	/// Index passed to QualitySettings.SetQualityLevel.
	/// </summary>
	public int Quality = 0;
	public float Sensitivity = 0.5f;
	/// <summary>
	/// Stored as 0 or 1 and converted to the replays bool on save; only exactly 1 counts as on.
	/// </summary>
	public int EveryPlay = 0;


	void Start() 
	{
		if(!GameSoundEnabled)
		{
			GameSound = null;
		}
		if(!GameMusicEnabled)
		{
			GameMusic = null;
		}
		if(!GameQualityEnabled)
		{
			GameQuality = null;
		}
		if(!GameSensitivityEnabled)
		{
			GameSensitivity = null;
		}
		if(!GameEveryplayEnabled)
		{
			GameEveryplay = null;
		}

		// Must run before the init calls so the controls show the saved values. Sensitivity keeps
		// its inspector value until one is saved.
		loadSettings ();

		// Quality and EveryPlay are ints, so those two controls receive the init(int) overload,
		// while the others get init(float).
		if(GameSound != null)
		{
			GameSound.init(SoundVolume);
		}
		if(GameMusic != null)
		{
			GameMusic.init(MusicVolume);
		}
		if(GameQuality != null)
		{
			GameQuality.init(Quality);
		}
		if(GameSensitivity != null)
		{
			GameSensitivity.init(Sensitivity);
		}
		if(GameEveryplay != null)
		{
			GameEveryplay.init(EveryPlay);
		}
	}

	/// <summary>
	/// Pulls each value from its parent receiver's floatValue. The int settings truncate, so a
	/// parent value of 1.9 becomes 1.
	/// </summary>
	private void readSettings()
	{
		if(GameSound != null)
		{
			SoundVolume = GameSound.floatValue;
		}
		if(GameMusic != null)
		{
			MusicVolume = GameMusic.floatValue;
		}
		if(GameQuality != null)
		{
			Quality = (int)GameQuality.floatValue;
		}
		if(GameSensitivity != null)
		{
			Sensitivity = GameSensitivity.floatValue;
		}
		if(GameEveryplay != null)
		{
			EveryPlay = (int) GameEveryplay.floatValue;
		}
	}

	private void loadSettings()
	{
		// Fallbacks when nothing is saved: volumes 1, quality 0, sensitivity its current field
		// value.
		MusicVolume = PrefsKeysMain.getMusicVolume (1);
		SoundVolume = PrefsKeysMain.getSoundVolume (1);
		Quality = PrefsKeysMain.getQuality (0);
		Sensitivity = PrefsKeysMain.getSensitivity (Sensitivity);
		EveryPlay = PrefsKeysMain.getReplaysOn () ? 1 : 0;
	}
	
	private void saveSettings ()
	{
		PrefsKeysMain.setMusicVolume (MusicVolume);
		PrefsKeysMain.setSoundVolume (SoundVolume);
		PrefsKeysMain.setQuality (Quality);
		PrefsKeysMain.setSensitivity (Sensitivity);
		PrefsKeysMain.setReplaysOn (EveryPlay == 1 ? true : false);

		applySettings (MusicVolume, SoundVolume, Quality, EveryPlay == 1 ? true : false);

	}

	public static void applySettings(float musicVolume_, float soundVolume_, int qualityLevel_, bool enableEveryplay_)
	{
		// SFX is muted only at exactly 0, so a volume of 0.01 leaves sound on.
		SoundManager.MuteSFX(soundVolume_ == 0 ? true : false);
		QualitySettings.SetQualityLevel(qualityLevel_);
		PrefsKeysMain.setReplaysOn(enableEveryplay_);
	}

	public static void applySettingsFromPrefs()
	{
		if(!isInited)
		{
			// Uses the same fallback defaults as loadSettings.
			applySettings(PrefsKeysMain.getMusicVolume(1), PrefsKeysMain.getSoundVolume(1), PrefsKeysMain.getQuality(0), PrefsKeysMain.getReplaysOn());
			isInited = true;
		}
	}
	
	public void exit ()
	{
		// readSettings must come first, or the values loaded at Start would be saved instead of
		// the user's changes.
		readSettings ();
		saveSettings ();
        // Values are saved and applied before the main menu scene replaces this one.
        Application.LoadLevel(SceneManager.mainMenu);
	}
}
