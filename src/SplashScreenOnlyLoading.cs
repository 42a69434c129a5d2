using UnityEngine;

public class SplashScreenOnlyLoading : MonoBehaviour {

    void Start() {
        // Entry scene that only loads the first splash screen.
        Application.LoadLevel(SceneManager.splashScreen);
    }

}
