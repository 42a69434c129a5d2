using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Collectible key: on contact with a masked layer it notifies receivers, destroys linked objects
/// and then itself.
/// </summary>
public class KeyCollision : MonoBehaviour {

	public bool isActive = true;
	public LayerMask collisionMask;

	public bool tagRequired = false;
	public string tagIfRequired;
	
	public GameObject eventReceiver;
	public string methodName;
	
	public Interaction keyInteraction;
	
	public List<EventReceiverData> otherObjectsToCall;
	
	public RandomSpawner spawner;
	
	public List<GameObject> objectsToDestroyOnCollect;
	
	public void OnTriggerEnter(Collider col){
		int layer = col.gameObject.layer;
		Transform parent = transform.parent;
		
		// Layer test against the mask bitmask; layer 8 checks bit 256.
		if(((1 << layer) & collisionMask.value) != 0){
			// Falls back to a RandomSpawner on the parent when none is assigned.
			if(spawner == null && parent != null){
				spawner = parent.gameObject.GetComponent<RandomSpawner>();
			}
			
			//count the collected key on the spawner
			if(spawner){
				spawner.addUsedCount(1);
			}
			
			//call the method on the eventReceiver
			if(eventReceiver != null){
				StaticHelpers.SendCustomMessage(eventReceiver, methodName, gameObject);
			}
			
			//call a method on other objects
			if(otherObjectsToCall != null){
				int len = otherObjectsToCall.Count;
				for(int i = 0; i < len; i++){
					if(otherObjectsToCall[i] != null){
						StaticHelpers.SendCustomMessage(otherObjectsToCall[i].receiver, otherObjectsToCall[i].method, gameObject);
					}
				}
			}
			
			if(objectsToDestroyOnCollect != null && objectsToDestroyOnCollect.Count > 0){
				for(int i=0; i<objectsToDestroyOnCollect.Count; i++){
					if(objectsToDestroyOnCollect[i] != null){
						Destroy(objectsToDestroyOnCollect[i]);
					}
				}
			}
			
			if(keyInteraction != null){
				keyInteraction.activateInteraction();	
			}
			
			// Destroyed last so all notifications above receive this key object as the argument.
			Destroy(gameObject);
		}
	}
}
