/*
 * Polls the seven INAPP1 to INAPP7 preference strings once a second and shows each on its own
 * label, so the labels mirror whatever the in-app code last wrote under those keys; a touch only
 * raises the try_purchase flag once.
 */
using UnityEngine;

public class ExampleScene : MonoBehaviour {
    public UILabel label1;
    public UILabel label2;
    public UILabel label3;
    public UILabel label4;
    public UILabel label5;
    public UILabel label6;
    public UILabel label7;

    bool try_purchase = false;

    public int in_app_counter = 0;

	// Use this for initialization
	void Start () 
    {
        try_purchase = false;

        in_app_counter = 0;

        InvokeRepeating("refreshInApps", 1.0f, 1.0f);
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (!try_purchase && Input.touchCount > 0)
        {
            try_purchase = true;
        }
	}

    /// <summary>
    /// Runs through InvokeRepeating from Start, first after one second; a key never written reads
    /// as an empty string.
    /// </summary>
    public void refreshInApps()
    {
        label1.text = PlayerPrefs.GetString("INAPP1");
        label2.text = PlayerPrefs.GetString("INAPP2");
        label3.text = PlayerPrefs.GetString("INAPP3");
        label4.text = PlayerPrefs.GetString("INAPP4");
        label5.text = PlayerPrefs.GetString("INAPP5");
        label6.text = PlayerPrefs.GetString("INAPP6");
        label7.text = PlayerPrefs.GetString("INAPP7");
    }
}
