/*
 * Keeps one "TRUE" or "FALSE" preference string per product under keys INAPP1 to INAPP7, the same
 * keys ExampleScene shows. Start resets all seven to "FALSE" and initialises Android billing; the
 * static InApp_n methods start purchases, and the InApp_n_Bought methods log and set the matching
 * key to "TRUE".
 */
using UnityEngine;

public class InAppControllerTalvidex : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
    {
        // Runs on every Start, so a "TRUE" set by an earlier run is overwritten each time this
        // component starts.
        PlayerPrefs.SetString("INAPP1", "FALSE");
        PlayerPrefs.SetString("INAPP2", "FALSE");
        PlayerPrefs.SetString("INAPP3", "FALSE");
        PlayerPrefs.SetString("INAPP4", "FALSE");
        PlayerPrefs.SetString("INAPP5", "FALSE");
        PlayerPrefs.SetString("INAPP6", "FALSE");
        PlayerPrefs.SetString("INAPP7", "FALSE");

        // Shares the static state of InAppAndroid with InAppController, whose init guard skips
        // registering products and listeners a second time.
        InAppAndroid.init();
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    /// <summary>
    /// Only logs and writes the flag; no gems, gold or feedback are granted, unlike
    /// InAppController.InApp_Bought.
    /// </summary>
    public static void InApp_1_Bought()
    {
        Debug.Log("InApp_1_Bought");
        PlayerPrefs.SetString("INAPP1", "TRUE");
    }

    public static void InApp_2_Bought()
    {
        Debug.Log("InApp_2_Bought");
        PlayerPrefs.SetString("INAPP2", "TRUE");
    }

    public static void InApp_3_Bought()
    {
        Debug.Log("InApp_3_Bought");
        PlayerPrefs.SetString("INAPP3", "TRUE");
    }

    public static void InApp_4_Bought()
    {
        Debug.Log("InApp_4_Bought");
        PlayerPrefs.SetString("INAPP4", "TRUE");
    }

    public static void InApp_5_Bought()
    {
        Debug.Log("InApp_5_Bought");
        PlayerPrefs.SetString("INAPP5", "TRUE");
    }

    public static void InApp_6_Bought()
    {
        Debug.Log("InApp_6_Bought");
        PlayerPrefs.SetString("INAPP6", "TRUE");
    }

    public static void InApp_7_Bought()
    {
        Debug.Log("InApp_7_Bought");
        PlayerPrefs.SetString("INAPP7", "TRUE");
    }

    /// <summary>
    /// Unlike InAppController.InApp_1, this static version shows no loading bar and logs the
    /// product label before the key.
    /// </summary>
    public static void InApp_1()
    {
        print("InApp_1");
        print(InAppValues.InApp_1_Key);
        InAppAndroid.purchase(InAppValues.InApp_1_Key);
    }

    public static void InApp_2()
    {
        print("InApp_2");
        print(InAppValues.InApp_2_Key);
        InAppAndroid.purchase(InAppValues.InApp_2_Key);
    }

    public static void InApp_3()
    {
        print("InApp_3");
        print(InAppValues.InApp_3_Key);
        InAppAndroid.purchase(InAppValues.InApp_3_Key);
    }

    public static void InApp_4()
    {
        print("InApp_4");
        print(InAppValues.InApp_4_Key);
        InAppAndroid.purchase(InAppValues.InApp_4_Key);
    }

    public static void InApp_5()
    {
        print("InApp_5");
        print(InAppValues.InApp_5_Key);
        InAppAndroid.purchase(InAppValues.InApp_5_Key);
    }

    public static void InApp_6()
    {
        print("InApp_6");
        print(InAppValues.InApp_6_Key);
        InAppAndroid.purchase(InAppValues.InApp_6_Key);
    }

    public static void InApp_7()
    {
        print("InApp_7");
        print(InAppValues.InApp_7_Key);
        InAppAndroid.purchase(InAppValues.InApp_7_Key);
    }
}
