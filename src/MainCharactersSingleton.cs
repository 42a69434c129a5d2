/*
 * Holds the editable list of playable characters in a singleton that survives scene loads.
 * Instance reuses or creates a GameObject named MainCharactersSingleton. Each character's
 * StuffParams is loaded from PrefsKeys and saved back to it by list index. The load and save
 * methods use the same index, so the order of the characters list must stay fixed between
 * sessions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Inspector data for one character: prefab, material, prices in gold and gems, walking and attack
/// stats, mass, camera distance, look-at height and scale factors; only prefsParams is replaced
/// from prefs.
/// </summary>
[System.Serializable]
public class CharacterData
{
    public string displayName;
    public UnityEngine.Object characterPrefab;
    public Material material;
    public int gold;
    public int gems;    
    public WalkingStatsSerializable stats;
    public AttackPlayerStatsSerial attackStats;
    [SerializeField]
    public StuffParams prefsParams;
    public float mass;
    public float cameraDistance;
    public float lookatHeight;
    /// <summary>
    /// The scale factors default to 1.0 unless set in the inspector.
    /// </summary>
    public float scale = 1.0f;
    public float hatScale = 1.0f;
    public float collarScale = 1.0f;
    public float glassesScale = 1.0f;
}
public class MainCharacters : MonoBehaviour
{
    private static MainCharacters instance;

    public List<CharacterData> characters;

    /// <summary>
    /// Creates the singleton on first use and keeps it across scene loads: it reuses a scene object
    /// named MainCharactersSingleton, adds the component if that object lacks it, or creates a new
    /// object.
    /// </summary>
    public static MainCharacters Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = GameObject.Find("MainCharactersSingleton");

                if (go != null)
                {
                    DontDestroyOnLoad(go);
                    MainCharacters mainCharacters = go.GetComponent<MainCharacters>();

                    if (mainCharacters != null)
                    {
                        instance = mainCharacters;
                    }
                    else
                    {
                        instance = go.AddComponent<MainCharacters>();
                    }
                }
                else
                {
                    go = new GameObject("MainCharactersSingleton");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<MainCharacters>();
                }
            }

            return instance;
        }
    }
    /// <summary>
    /// Загрузить обьект character из префов.
    /// </summary>
    /// <param name="number">номер обьекта в массиве</param>
    public void loadCharacterFromPrefs(int number)
    {
        // Rejects indexes outside 0 to Count-1 with a logged error instead of throwing.
        if (number >= characters.Count || number < 0)
        {
            Debug.LogError("MainCharacters.loadCharacterFromPrefs : index is out of range");
            return;
        }
        // Replaces the whole prefsParams object; the prefs entry is chosen by the Character type
        // and this list index.
        characters[number].prefsParams = PrefsKeys.getStuffParams(PrefsKeys.StuffType.Character, number);
    }
    public void loadDataFromPrefs()
    {
        int length = characters.Count;
        for (int i = 0; i < length; i++)
        {
            loadCharacterFromPrefs(i);
        }
    }
    /// <summary>
    /// Saves every character in list order; saveCharacterPrefs checks the bounds of each index.
    /// </summary>
    public void saveCharacters()
    {
        int length = characters.Count;
        for (int i = 0; i < length; i++)
        {
            saveCharacterPrefs(i);
        }
    }
    public void saveCharacterPrefs(int number)
    {
        if (number >= characters.Count || number < 0)
        {
            Debug.LogError("Character.saves : index is out of range");
            return;
        }
        // Writes the params currently in memory; loadCharacterFromPrefs is the matching read step.
        PrefsKeys.saveStuff(characters[number].prefsParams);
    }
}
