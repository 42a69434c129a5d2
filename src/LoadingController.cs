using UnityEngine;

/// <summary>
/// The loading overlay. It lives in the Loading scene and is kept across loads, so it still covers
/// the level while it starts, until one of the calls below hides it. A later Loading scene shows
/// it again.
/// </summary>
public class LoadingController : MonoBehaviour
{
    private static LoadingController instance;

    public GameObject loadingPanel;

    /// <summary>
    /// Null when no object named "LoadingController" exists, as in a level opened without the
    /// Loading scene.
    /// </summary>
    public static LoadingController Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = GameObject.Find("LoadingController");
                if (go != null)
                {
                    instance = go.GetComponent<LoadingController>();
                }
            }
            return instance;
        }
    }

    void Awake()
    {
        // The copy built with a later Loading scene gives way to the kept one.
        if (Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
    }

    void OnLevelWasLoaded()
    {
        if (Application.loadedLevelName == SceneManager.loading)
        {
            NGUITools.SetActive(loadingPanel, true);
        }
    }

    public void hideLoading()
    {
        NGUITools.SetActive(loadingPanel, false);
    }

    public void hideLoadingForce()
    {
        hideLoading();
    }

    public void adsFeedBack()
    {
        hideLoading();
    }

    public void adsFeedbackAdmobClosed()
    {
        hideLoading();
    }

    public void adsFeedbackAdmobPressed()
    {
        hideLoading();
    }
}
