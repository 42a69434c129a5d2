using UnityEngine;

public class testChooseLevel : MonoBehaviour {

	/// <summary>
	/// Empty placeholder component.
	/// </summary>
	void Start () {
		
	}
	
	void Update () {
	}
	
}
