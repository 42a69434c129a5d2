/*
 * Trigger zone that tells its GameflowController when an object on playerLayerNumber enters or
 * leaves. activate stores the controller and turns on inner and the collider; until then, or after
 * desactivate, trigger events are ignored.
 */
using UnityEngine;

public class TimeChallengeActivator : MonoBehaviour {
	
	public GameObject inner;
	
	private bool initialized = false;
	
	private GameflowController gameflow = null;
	
	public static int playerLayerNumber = 15;
	
	void OnTriggerEnter(Collider col){
		if (!initialized){
			return;
		}
		if (col.gameObject.layer == playerLayerNumber){
			gameflow.timeChallengeActivatorEntered();
		}
	}
	
	void OnTriggerExit(Collider col){
		if (!initialized){
			return;
		}
		if (col.gameObject.layer == playerLayerNumber){
			gameflow.timeChallengeActivatorLeft();
		}
	}
	
	public void activate(GameflowController gf){
		initialized = true;
		gameflow = gf;
		inner.SetActive(true);
		collider.enabled = true;
	}
	
	public void desactivate(){
		initialized = false;
		inner.SetActive(false);
		collider.enabled = false;
	}
	
	
	
}
