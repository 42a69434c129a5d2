using UnityEngine;

public class PrefsDeleter : MonoBehaviour {

    void Start() {
        // Wipes every saved preference each time the scene starts.
        PlayerPrefs.DeleteAll();
    }

    void Update() {

    }
}
