/*
 * Keeps one GCController component alive for the whole run and hands it out through the static
 * Instance getter. It also holds a static leaderboard ID prefix and a score-report entry point.
 * The getter reuses an object named "GCController" if one exists, adding the component when that
 * object lacks it. It creates the object otherwise.
 */
using UnityEngine;


public class GCController : MonoBehaviour
{
    private static GCController instance;

    public static string LEADERBOARDS_PREFIX = "";

    public static GCController Instance
        {
            get
            {
                // Lookup runs only while no instance is cached. Any object found by name is
                // reused, so a scene object called "GCController" becomes the singleton even
                // without the component.
                if (instance == null)
                {
                    GameObject go = GameObject.Find("GCController");
                    if (go != null)
                    {
                        GCController gcController = go.GetComponent<GCController>();
                        if (gcController != null)
                        {
                            instance = gcController;
                        }
                        else 
                        {
                            instance = go.AddComponent<GCController>();
                        }
                    }
                    else
                    {
                        go = new GameObject("GCController");
                        instance = go.AddComponent<GCController>();
                    }
                    // Called in every branch, so whichever object ends up holding the instance
                    // survives later scene loads.
                    DontDestroyOnLoad(go);
                }
                return instance;
            }
        }

    public void reportScore(string leaderboardID, int score)
    {
    }
}
