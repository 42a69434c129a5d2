/*
 * At Start, enables the SimpleRotate (assigned or on this object) only if the quality level
 * reaches requiredLevelToRotate, e.g. required 2 with quality 1 disables it.
 */
using UnityEngine;

public class QualityRotationEnabler : MonoBehaviour {

	public SimpleRotate rotateToDisable;
	public int requiredLevelToRotate;


	// Use this for initialization
	void Start () {
		if(rotateToDisable == null){
			rotateToDisable = gameObject.GetComponent<SimpleRotate>();
			if(rotateToDisable == null){
				return;
			}
		}
		
		if(QualityController.Instance.QualityLevel < requiredLevelToRotate){
			rotateToDisable.enabled = false;
		}else{
			rotateToDisable.enabled = true;
		}
	}
}
