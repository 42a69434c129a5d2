using System.Linq;
using UnityEngine;

//just a littlte controller for placed triggers
public class LiteVersionController : MonoBehaviour {

    /// <summary>
    /// Only the doors are acted on here; the other arrays serve as scene references.
    /// </summary>
    public GameflowController GF;
    //contains all objects that popupShowingCollider has
    public GameObject[] TriggerObjects;
    //contains all objects that colliders have, to stop cats from jumping
    public GameObject[] ColliderObjects;
    //contains all the doors
    public GameObject[] Doors;

    void Start() {

        //close all the doors

        for (int i = 0; i < Doors.Length; i++) {
            // Deactivated at start; a null entry would throw.
            Doors[i].SetActive(false);
        }

    }

}
