/*
 * A test button that asks the shared ad controller for an ad.
 */
using UnityEngine;

public class StartExample : MonoBehaviour {
	
	void OnGUI () {
		if (GUI.Button(new Rect(400, 200, 150, 50), "show ad")){
			AdvancedAds.Instance.showAd();
		}
	}
}
