using UnityEngine;

/// <summary>
/// Gives the quality level chosen in the settings and what depends on it.
/// </summary>
public class QualityController : MonoBehaviour
{
    private static QualityController instance;

    public static QualityController Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject o = GameObject.Find("QualityController");
                if (o == null)
                {
                    o = new GameObject("QualityController");
                }
                instance = o.GetComponent<QualityController>();
                if (instance == null)
                {
                    instance = o.AddComponent<QualityController>();
                }
            }
            return instance;
        }
    }

    /// <summary>
    /// The saved settings value, read each time so a change applies at once.
    /// </summary>
    public int QualityLevel
    {
        get
        {
            return PrefsKeysMain.getQuality(0);
        }
    }

    /// <summary>
    /// Seconds a level waits before it starts: 1, and half a second more for each quality level,
    /// as higher quality builds more objects.
    /// </summary>
    public float getTimeToLaunchGame()
    {
        return 1.0f + 0.5f * QualityLevel;
    }
}
