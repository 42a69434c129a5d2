using UnityEngine;

public class testInitializer : MonoBehaviour {

    /// <summary>
    /// Not used by the component's code.
    /// </summary>
    public GameObject toggleActive;

    void Awake() {
        
    }
}
