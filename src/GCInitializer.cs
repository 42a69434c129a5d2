/*
 * MonoBehaviour component that declares a Start callback and holds no state.
 */
using UnityEngine;

public class GCInitializer : MonoBehaviour
{   
    void Start()
    {
    }
}
