using UnityEngine;

public class SplashScreen : MonoBehaviour {

    void Start() {
        // First of the splash chain: this scene, then the second splash, then the main menu.
        Application.LoadLevel(SceneManager.secondSplashScreen);
    }

}
