/*
 * Tracks a chain of object hits that counts as a combo. Points components under this object call
 * objectHit, which scores the first hits as plain points and later ones as running partial combo
 * points through PointController, and restarts the chain when hits come more than
 * maxTimeBetweenHits apart. On reaching requiredItems it pays the finish bonus, grants the
 * first-time or repeat reward, stores completion through PrefsKeysCombo and sends messages to the
 * configured receivers. When hasBeenCompleted and stopIfCompleted are both set, later hits only
 * give plain points.
 */
using UnityEngine;

public class Combo : MonoBehaviour {
	public string comboName;
	public string comboID; 
	public bool levelUniqueID = false; // add level data to ID
	public string partialName;
	public int itemsToStartCounting = 2;
	public float maxTimeBetweenHits = 0.25f;
	public int requiredItems = 4;
	public int pointsReward = 100;
	public Color partialColor = Color.white;
	public Color completedColor = Color.white;
	public bool playPartialSound = true;
	public bool stopIfCompleted = true;
	
	private bool hasBeenCompleted = false;
	private int currentItems = 0;
	public RewardData rewardFirstTime;
	public RewardData rewardNextTime;
	
	private float lastHitTime = 0;
	private int pointsCollected;
	
	public GameObject customReceiver;
	public string methodName;
	
	public ComboReceiverData[] additionalReceiverData;
	
	public TipInvoke tipForThisCombo;
	
	void Start () {
		lastHitTime = 0;
		currentItems = 0;
		pointsCollected = 0;
		
		// A tip fires at start only when this combo was already finished in an earlier session;
		// otherwise it waits for completeCombo.
		if (tipForThisCombo != null && !isFirstReward()){
			tipForThisCombo.breakInvoke(); // invoke tip
		}
	}
	
	public void objectHit(int points, string objectName,Color objectColor){
		if (hasBeenCompleted && stopIfCompleted){
			PointController.Instance.addPoints(points,objectName);
			return;
		}
		
		currentItems++;
		
		// Each hit pushes the scheduled reset forward, so the chain survives only while hits keep
		// coming within maxTimeBetweenHits.
		CancelInvoke("ResetCombo");
		Invoke("ResetCombo",maxTimeBetweenHits);
		
		// With itemsToStartCounting 2, the first hit is scored as plain points and still counts
		// into pointsCollected; from the second hit on, the running total is shown as combo
		// points.
		if (currentItems < itemsToStartCounting){
			lastHitTime = Time.time;
			PointController.Instance.addPoints(points, objectName);
			pointsCollected += points;
		}else{
			// A late hit clears the counters here when the scheduled reset has not already done
			// so.
			if (Time.time > lastHitTime + maxTimeBetweenHits && currentItems > 1){
				ResetCombo();
				CancelInvoke("ResetCombo");
			}
			
			lastHitTime = Time.time;
			
			if (requiredItems > 1){
				addPartialPoints(points,objectName,objectColor);
			}
			
			// Example: with requiredItems 4, the combo completes on the fourth hit inside the time
			// window.
			if (currentItems >= requiredItems){
				completeCombo();
			}
		}
			
	}
	
	public void objectHit(int points, string objectName){
		objectHit(points,objectName,Color.white);
	}
	
	public void completeCombo(){
		CancelInvoke("ResetCombo");
		PointController.Instance.addComboFinishedPoints(pointsReward,comboName,completedColor);
		
		hasBeenCompleted = true;
		
		rewardPlayer();
		
		// Counters are cleared after the reward so that, with stopIfCompleted false, a new chain
		// starts from zero.
		ResetCombo();
		
		if (customReceiver != null && methodName != null && methodName != string.Empty){
			StaticHelpers.SendCustomMessage(customReceiver,methodName,gameObject);
		}
		
		// Entries with no receiver or an empty method name are skipped.
		if (additionalReceiverData.Length > 0){
			for (int i=0;i<additionalReceiverData.Length;i++){
				if (additionalReceiverData[i].receiver != null &&
					additionalReceiverData[i].method != null &&
					additionalReceiverData[i].method != string.Empty)
				{
					StaticHelpers.SendCustomMessage(additionalReceiverData[i].receiver,
													additionalReceiverData[i].method,
													gameObject);
				}
			}
		}
		
		if (tipForThisCombo != null){
			tipForThisCombo.breakInvoke(); // invoke tip
		}
	}
	
	/// <summary>
	/// True while no completion flag is stored for comboID, scoped to the active level when
	/// levelUniqueID is set.
	/// </summary>
	public bool isFirstReward(){
		if (levelUniqueID){
			return (!PrefsKeysCombo.getComboFinished(comboID,Levels.Instance.getActiveLevel()));
		}else{
			return (!PrefsKeysCombo.getComboFinished(comboID));
		}
	}
	
	public void saveFinished() {
		if (levelUniqueID){
			PrefsKeysCombo.setComboFinished(comboID,true,Levels.Instance.getActiveLevel());
		}else{
			PrefsKeysCombo.setComboFinished(comboID,true);
		}
	}
	
	public void addPartialPoints(int points, string objectName, Color objectColor){
		pointsCollected += points;
		
		string shortIndicator = objectName;
		
		if (partialName != null && partialName != string.Empty){
			shortIndicator = partialName;
		}
		
		// PointController adds the whole running pointsCollected, not just this hit; with 1-point
		// hits the score gets 1 plain point, then partial additions of 2, 3 and 4.
		PointController.Instance.addComboPoints(points, pointsCollected, objectName, shortIndicator, currentItems, requiredItems, partialColor, objectColor, playPartialSound);
	}
	
	public void ResetCombo(){
		pointsCollected = 0;
		currentItems = 0;
	}
	
	/// <summary>
	/// The first completion also writes the flag, so later completions, including in later
	/// sessions, get rewardNextTime.
	/// </summary>
	public void rewardPlayer(){
		if (isFirstReward()){
			GameplayResources.Instance.addReward(rewardFirstTime);
			saveFinished();
		}else{
			GameplayResources.Instance.addReward(rewardNextTime);
		}
	}
}

[System.Serializable]
public class ComboReceiverData{
	public GameObject receiver;
	public string method;
}
