/*
 * Gives the player gold when an object on the player layer enters this pickup's trigger, plays a
 * capped gold sound, tells a RandomSpawner parent that its spawn was used, then destroys the
 * pickup.
 */
using UnityEngine;

public class GoldScript : MonoBehaviour {
	
	public enum GoldValue{
		value10,
		value20,
		value50,
		value100
		}
		
	public GoldValue value;
	
	// Use this for initialization
	void Start () {
	}
	
	public void addGold () {
		int val = 0;
		// Maps the chosen enum to its amount, e.g. value50 gives 50.
		switch(value){
			case GoldValue.value10: val = 10;
				break;
			case GoldValue.value20: val = 20;
				break;
			case GoldValue.value50: val = 50;
				break;
			case GoldValue.value100: val = 100;
				break;
		}	
		
		GameplayResources.Instance.addGold(val);
		SoundManager.PlayCappedSFX(GAMESounds.goldSound, GAMESounds.CAPPED_ID, SoundManager.Instance.volumeSFX, SoundManager.Instance.pitchSFX, Vector3.zero);	
	}
	
	void collectCoin () {
		addGold();
		
		// if parent is a randomSpawner script
		Transform prnt = transform.parent;		
		if(prnt != null){
			RandomSpawner spwn = prnt.gameObject.GetComponent<RandomSpawner>();
			if(spwn){
				spwn.addUsedCount(1);
			}
		}		
		
		Destroy (gameObject);
	}
	
	void OnTriggerEnter (Collider col) {
		GameObject otherObject = col.gameObject;
		int layer = otherObject.layer;
		// Tests the collider's layer bit against the player mask, e.g. layer 8 is bit 256; a zero
		// result means some other layer.
		if(((1 << layer) & GameplayResources.Instance.playerLayer.value) != 0){
			collectCoin();
		}
	}
}
