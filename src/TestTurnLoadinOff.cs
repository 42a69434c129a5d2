/*
 * Five seconds after Start, hides the loading screen through LoadingController.Instance.
 */
using UnityEngine;

public class TestTurnLoadinOff : MonoBehaviour 
{
	void Start () 
	{
		Invoke("turnLoadinOff", 5.0f);
	}
	
	private void turnLoadinOff()
	{
		LoadingController.Instance.hideLoading();
	}
}
