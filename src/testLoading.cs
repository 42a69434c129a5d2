using UnityEngine;

public class testLoading : MonoBehaviour {

    void Awake() {
        if (Levels.Instance.isLevelActive) {
            // Loads the selected level after a three second delay when a level is active.
            Invoke("loadSelectedLevel", 3);
        }
    }

    private void loadSelectedLevel() {
        Levels.Instance.actualLoadSelectedLevel();
    }
}
