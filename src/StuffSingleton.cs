/*
 * Holds the four accessory lists in a singleton that survives scene loads: hats, collars, boots
 * and glasses. Instance resolves the singleton the same way as MainCharacters, using a GameObject
 * named StuffSingleton. Each entry's StuffParams is loaded from and saved to PrefsKeys using a
 * StuffType and the list index. Each list is paired with one type, and boots use StuffType.Shoes.
 * Both loadDataFromPrefs and saveAllStuff walk all four lists, so the order of the items in each
 * list must stay the same between sessions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Inspector data for one accessory: prefab, CenterPoint transforms, rotation and prices in gold
/// and gems; only prefsParams comes from prefs.
/// </summary>
[System.Serializable]
public class StuffData
{
    public string displayName;
    public UnityEngine.Object Prefab;
    public Transform[] CenterPoint;
    public Vector3 Rotation;
    public int gold;
    public int gems;
    [SerializeField]
    public StuffParams prefsParams;
}
public class StuffSingleton : MonoBehaviour
{
    /// <summary>
    /// The field is public, so other code can read or assign it directly; Instance searches only
    /// while it is null.
    /// </summary>
    public static StuffSingleton instance;

    public List<StuffData> hats;
    public List<StuffData> collars;
    public List<StuffData> boots;
    public List<StuffData> glasses;
    public bool SAVE;    

    /// <summary>
    /// Lazily finds or creates the StuffSingleton object, adds the component if it is missing, and
    /// marks the object to survive scene loads.
    /// </summary>
    public static StuffSingleton Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = GameObject.Find("StuffSingleton");

                if (go != null)
                {
                    DontDestroyOnLoad(go);
                    StuffSingleton stuffSingleton = go.GetComponent<StuffSingleton>();

                    if (stuffSingleton != null)
                    {
                        instance = stuffSingleton;
                    }
                    else
                    {
                        instance = go.AddComponent<StuffSingleton>();
                    }
                }
                else
                {
                    go = new GameObject("StuffSingleton");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<StuffSingleton>();
                }
            }

            return instance;
        }
    }
    /// <summary>
    /// Загрузить обьект stuff из префов.
    /// </summary>
    /// <param name="number">номер обьекта в массиве</param>
    public void loadStuffFromPrefs(int number, List<StuffData> stuff, PrefsKeys.StuffType stuffType)
    {
        // -1 returns without logging; the next check guards only the upper bound, so number must
        // not be below -1.
        if (number == -1)
        {
            return;
        }
        if (number >= stuff.Count)
        {
            Debug.LogError("Stuff.loadHatFromPrefs : index is out of range");
            return;
        }
        // The prefs entry is chosen by stuffType and number, so the list passed in must match the
        // type, for example hats with Hat.
        stuff[number].prefsParams = PrefsKeys.getStuffParams(stuffType, number); 
    }
    /// <summary>
    /// Загрузить всю stuff из префов
    /// </summary>
    public void loadDataFromPrefs()    {

        // Loads the four lists in turn, each index through loadStuffFromPrefs; boots are loaded
        // under the Shoes type.
        int count = 0;
        count = hats.Count;
        for(int i = 0; i < count; i++)
        {
            loadStuffFromPrefs(i, hats, PrefsKeys.StuffType.Hat);
        }
        count = collars.Count;
        for(int i = 0; i < count; i++)
        {
            loadStuffFromPrefs(i, collars, PrefsKeys.StuffType.Collar);
        }
        count = boots.Count;
        for(int i = 0; i < count; i++)
        {
            loadStuffFromPrefs(i, boots, PrefsKeys.StuffType.Shoes);
        }
        count = glasses.Count;
        for(int i = 0; i < count; i++)
        {
            loadStuffFromPrefs(i, glasses, PrefsKeys.StuffType.Glasses);
        }
    }
    /// <summary>
    /// Chooses the list that matches stuffType and saves the entry at number. A type outside these
    /// four branches saves nothing. Only the upper bound is checked, so number must be 0 or more.
    /// </summary>
    public void saveStuffPrefs(int number, PrefsKeys.StuffType stuffType)
    {
        if (stuffType == PrefsKeys.StuffType.Hat)
        {
            if (number >= hats.Count)
            {
                Debug.LogError("Hats.loadHatFromPrefs : index is out of range");
                return;
            }
            PrefsKeys.saveStuff(hats[number].prefsParams);
        }
        else if (stuffType == PrefsKeys.StuffType.Collar)
        {
            if (number >= collars.Count)
            {
                Debug.LogError("Collars.loadHatFromPrefs : index is out of range");
                return;
            }
            PrefsKeys.saveStuff(collars[number].prefsParams);
        }
        else if (stuffType == PrefsKeys.StuffType.Glasses)
        {
            if (number >= glasses.Count)
            {
                Debug.LogError("Glasses.loadHatFromPrefs : index is out of range");
                return;
            }
            PrefsKeys.saveStuff(glasses[number].prefsParams);
        }
        else if (stuffType == PrefsKeys.StuffType.Shoes)
        {
            if (number >= boots.Count)
            {
                Debug.LogError("Shoes.loadHatFromPrefs : index is out of range");
                return;
            }
            PrefsKeys.saveStuff(boots[number].prefsParams);
        }
    }
    /// <summary>
    /// Сохранить всю stuff в префах
    /// </summary>
    public void saveAllStuff()
    {
        int count = 0;
        count = hats.Count;
        for (int i = 0; i < count; i++)
        {
            saveStuffPrefs(i, PrefsKeys.StuffType.Hat);
        }
        count = collars.Count;
        for (int i = 0; i < count; i++)
        {
            saveStuffPrefs(i, PrefsKeys.StuffType.Collar);
        }
        count = boots.Count;
        for (int i = 0; i < count; i++)
        {
            saveStuffPrefs(i, PrefsKeys.StuffType.Shoes);
        }
        count = glasses.Count;
        for (int i = 0; i < count; i++)
        {
            saveStuffPrefs(i, PrefsKeys.StuffType.Glasses);
        }
    }
}
