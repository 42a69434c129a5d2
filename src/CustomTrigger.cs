/*
 * Runs a trigger volume's reaction when a collider enters it and passes the layer mask and
 * optional tag check. On entry it shows a text or tip, sends the configured messages, plays a
 * sound, stores completion in prefs, may disable its own collider and awards points. Awake reads
 * the stored completion to choose the collider's starting state. Collider re-enabling goes through
 * string-based Invoke calls to activate, and cancelActivateDelay cancels them.
 */
using UnityEngine;
using System.Collections.Generic;

public class CustomTrigger : MonoBehaviour {

	//---------------------------------------------------
	// Public Vars
	//---------------------------------------------------
	
	public string textWhenEntered;
	public Color textColor = Color.white;	
	public bool tipInsteadOfText = false;
	public float tipDuration = 2.0f;

	public bool destroyCollider = true;
	public bool reactivateColliderLater = false;
	public float timeToReactivate = 30.0f;
	
	//if you need to execute a action, specify the GameObject and the method here
	public GameObject callObject;
	public string methodName;

	public List<EventReceiverData> otherObjectsToCall;
	
	public bool saveInPrefs;
	public string prefsID;
	public bool isLevelExclusive;

	public bool isOneTime;
	public bool showTextOnce;
	
	public bool isFirstTime = true;

	public LayerMask triggerMask;	
	public bool isTagRequired;
	
	public string tagIfRequired;


	public int points;

	public float activateDelayTime = 1.0f;

	public bool desactivateOnStart;

	public bool playSound;

	public PlaySimpleSound simpleSoundToPlay;

	//---------------------------------------------------
	// Private Vars	
	
	private GameObject objectThatTriggered;

		
	//---------------------------------------------------
	// Awake / Start / Update
	//---------------------------------------------------	
	void Awake () {
	
		if (saveInPrefs) {
			
			// With no prefsID, the GameObject name becomes the key, so objects with the same name
			// share one saved state.
			if (prefsID == null || prefsID == string.Empty) {
				prefsID = gameObject.name;
			}
			
			if (isLevelExclusive) {
				// The level-exclusive key includes the active level, so the same ID can be
				// finished in one level and not in another.
				isFirstTime = !(PrefsKeysInteractions.getInteractionFinished(prefsID, Levels.Instance.getActiveLevel()));
			} else {
				isFirstTime = !(PrefsKeysInteractions.getInteractionFinished(prefsID));
			}
		}

		if (simpleSoundToPlay == null) {
			simpleSoundToPlay = gameObject.GetComponent<PlaySimpleSound>();
		}

		// desactivateOnStart wins over the one-time check, and unlike desactivate it never
		// schedules a reactivation.
		if (desactivateOnStart) {
			collider.enabled = false;
		} else if (isOneTime && !isFirstTime) {
			desactivate();
		} else {
			activate();
		}
	}

	//---------------------------------------------------
	// OnTrigger
	//---------------------------------------------------	

	void OnTriggerEnter(Collider col) {

		int layer = col.gameObject.layer;
		
		// Shift binds tighter than &, so this tests bit `layer` of the mask: layer 8 gives 256,
		// which matches only if the mask has that bit.
		if ((1 << layer & triggerMask.value) != 0) {

			if (isTagRequired && col.gameObject.tag != tagIfRequired) {
				return;
			}
			
			// Stored before processing so that callObject receives the entering object as its
			// argument.
			setObjectEntered(col.gameObject);
			
			processTriggerEntered();			
		}
	}

	public void setObjectEntered(GameObject go) {
		this.objectThatTriggered = go;
	}

	public void processTriggerEntered() {
		
		// isFirstTime is set in Awake from prefs and cleared here once the text is shown.
		if (textWhenEntered != null && textWhenEntered != string.Empty && (!showTextOnce || isFirstTime)) {
			isFirstTime = false;
			
			if (tipInsteadOfText) {

				InteractionController.Instance.guiController.showTip(false, true, textWhenEntered, tipDuration, null);
							
			} else {
				
				InteractionController.Instance.guiController.showCompletedComboLabel(textWhenEntered, textColor);
			}		
		}
		
		
		if (callObject != null && methodName != null && methodName != string.Empty) {
			// Sends the last object stored by setObjectEntered, which may be stale or null when
			// processTriggerEntered is called directly.
			StaticHelpers.SendCustomMessage(callObject, methodName, objectThatTriggered);
		}
		
		if (otherObjectsToCall != null) {
			int count = otherObjectsToCall.Count;
			for (int i = 0; i < count; i++) {
				if (otherObjectsToCall[i] != null) {
					// These receivers get the trigger's own GameObject, not the object that
					// entered.
					StaticHelpers.SendCustomMessage(otherObjectsToCall[i].receiver, otherObjectsToCall[i].method, gameObject);
				}				
			}					
		}
		
		if (playSound) {
			// When playSound is set, simpleSoundToPlay must be assigned or present on this
			// GameObject, since Awake only falls back to GetComponent.
			simpleSoundToPlay.playSound();
		}
		
		if (saveInPrefs) {
			if (isLevelExclusive) {
				PrefsKeysInteractions.setInteractionFinished(prefsID, true, Levels.Instance.getActiveLevel());
			} else {
				PrefsKeysInteractions.setInteractionFinished(prefsID, true);
			}
		}

		// isOneTime alone does not disable the collider here; it only matters in Awake on later
		// loads through the saved flag.
		if (destroyCollider) {
			desactivate();
		}

		if (points > 0) {
			PointController.Instance.addPoints(points, string.Empty);
		}
	}

	public void desactivate() {
		
		collider.enabled = false;

		if (reactivateColliderLater) {
			// Reactivation is name-based, so it is cleared by cancelActivateDelay's CancelInvoke.
			Invoke("activate", timeToReactivate);
		}
	}

	public void activate() {
		collider.enabled = true;
	}

	public void activateDelay() {
		Invoke("activate", activateDelayTime);
	}

	public void cancelActivateDelay() {
		collider.enabled = false;
		// CancelInvoke with no arguments cancels every pending Invoke on this behaviour, both
		// activateDelay and desactivate's reactivation.
		CancelInvoke();
	}

	public GameObject ObjectThatTriggered {
		get {
			return objectThatTriggered;
		}
	}
}
