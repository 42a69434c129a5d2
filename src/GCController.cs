using UnityEngine;


public class GCController : MonoBehaviour
{
    private static GCController instance;

    public static string LEADERBOARDS_PREFIX = "";

    /// <summary>
    /// Same lazy lookup as the other singletons, but the object survives scene loads.
    /// </summary>
    public static GCController Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject GCController_ = GameObject.Find("GCController");
                    if (GCController_ != null)
                    {
                        GCController gcController = GCController_.GetComponent<GCController>();
                        if (gcController != null)
                        {
                            instance = gcController;
                        }
                        else 
                        {
                            instance = GCController_.AddComponent<GCController>();
                        }
                    }
                    else
                    {
                        GCController_ = new GameObject("GCController");
                        instance = GCController_.AddComponent<GCController>();
                    }
                    DontDestroyOnLoad(GCController_);
                }
                return instance;
            }
        }

    /// <summary>
    /// Empty; scores are not sent anywhere.
    /// </summary>
    public void reportScore(string leaderboardID, int score)
    {
    }
}
