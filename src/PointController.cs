/*
 * Keeps the player's point total and pushes every change to the optional GameGUIController,
 * exposing itself as a scene singleton that is found or created on first use. Combo and Points
 * call its add methods as objects are scored. For a time challenge, createActiveTimeChallengeData
 * snapshots gold, gems, record and stars and zeroes the score; saveAndGetTimeChallengeFinishedData
 * must follow it, working out stars, gold, gems and the record flag from the score and the active
 * level data before zeroing the score again.
 */
using UnityEngine;

public class PointController : MonoBehaviour {
	private static PointController instance;
	private int currentPoints;
	
	private TimeChallengeData activeTimeChallengeData = null;
	
	public GameGUIController guiController;
	
	/// <summary>
	/// Reuses a PointController on a scene object named PointController, adds one to that object if
	/// it has none, or creates the object; later calls return the cached instance.
	/// </summary>
	public static PointController Instance{
		get{
			if (!instance){
				// check if an instance exists in scene
				GameObject containerObject = GameObject.Find("PointController");
				if (containerObject){
					PointController pointController = containerObject.GetComponent<PointController>();
					if (pointController != null){
						instance = pointController;
					}else{
						instance = containerObject.AddComponent<PointController>();
					}
				}else{
					// if none instance exists, creates a new  Object
					containerObject = new GameObject("PointController");
					instance = containerObject.AddComponent<PointController>();
				}
			}
			return instance;
		}
	}
	
	public void createActiveTimeChallengeData() {
		if (activeTimeChallengeData == null) {
			activeTimeChallengeData = new TimeChallengeData();
		}else{
			activeTimeChallengeData = null;
			activeTimeChallengeData = new TimeChallengeData();
		}
		// The score restarts at zero so the challenge result reflects only points earned after
		// this call.
		currentPoints = 0;
		if (guiController != null){
			guiController.updatePoints(0);
		}
		// Start values let the finishing call report collected gold and gems as a difference.
		activeTimeChallengeData.startGold = GameplayResources.Instance.Gold;
		activeTimeChallengeData.startGems = GameplayResources.Instance.Gems;
		activeTimeChallengeData.previousRecord = Levels.Instance.getActiveLevelData().levelPrefs.record;
		activeTimeChallengeData.previousStarsReceived = Levels.Instance.getActiveLevelData().levelPrefs.stars;
		
	}
	
	public TimeChallengeData saveAndGetTimeChallengeFinishedData() {
		// Requires createActiveTimeChallengeData to have run first, since every field below is
		// written into that object.
		SocialControllerPro.Instance.setLastTimeChallengePoints (this.currentPoints);
		
		activeTimeChallengeData.collectedGems = GameplayResources.Instance.Gems - activeTimeChallengeData.startGems;
		activeTimeChallengeData.collectedGold = GameplayResources.Instance.Gold - activeTimeChallengeData.startGold;
		
		activeTimeChallengeData.score = currentPoints;
		
		// Thresholds are checked from the highest down, so the first one met sets the stars.
		if (currentPoints >= Levels.Instance.getActiveLevelData().pointsThreeStar){
			activeTimeChallengeData.starsReceived = 3;
		}else if (currentPoints >= Levels.Instance.getActiveLevelData().pointsTwoStar){
			activeTimeChallengeData.starsReceived = 2;
		}else if (currentPoints >= Levels.Instance.getActiveLevelData().pointsOneStar){
			activeTimeChallengeData.starsReceived = 1;
		}else{
			activeTimeChallengeData.starsReceived = 0;
		}
		
		if (Levels.Instance.getActiveLevelData().pointsForOneGold != 0){
			// Integer arithmetic: 1200 points, a start of 200 and 100 points per gold give 10 gold
			// before the random scaling.
			activeTimeChallengeData.goldReceivedForStars = (this.currentPoints - Levels.Instance.getActiveLevelData().pointsStartGivingGold) / Levels.Instance.getActiveLevelData().pointsForOneGold;
			
			// Random.Range with int bounds returns 0 to 50, scaling by 75% to 125%; the 10 gold
			// above becomes 7 to 12.
			activeTimeChallengeData.goldReceivedForStars = activeTimeChallengeData.goldReceivedForStars * (75 + Random.Range(0,51)) / 100;
		}
		
		// A score below pointsStartGivingGold gives a negative result, clamped here to zero.
		if (activeTimeChallengeData.goldReceivedForStars < 0){
			activeTimeChallengeData.goldReceivedForStars = 0;
		}
		
		// Gems are paid only for star tiers newly reached; 1 star before and 3 now pays the
		// two-star and three-star gems.
		if (activeTimeChallengeData.starsReceived > activeTimeChallengeData.previousStarsReceived){
			if (activeTimeChallengeData.starsReceived >=1 && activeTimeChallengeData.previousStarsReceived < 1){
				activeTimeChallengeData.gemsReceived1Star = Levels.Instance.getActiveLevelData().gemsOneStar;
			}
			
			if (activeTimeChallengeData.starsReceived >=2 && activeTimeChallengeData.previousStarsReceived < 2){
				activeTimeChallengeData.gemsReceived2Star = Levels.Instance.getActiveLevelData().gemsTwoStar;
			}
			
			if (activeTimeChallengeData.starsReceived >=3 && activeTimeChallengeData.previousStarsReceived < 3){
				activeTimeChallengeData.gemsReceived3Star = Levels.Instance.getActiveLevelData().gemsThreeStar;
			}
			
		}
		
		// Equalling the old record does not count as a new one.
		if (currentPoints > activeTimeChallengeData.previousRecord){
			activeTimeChallengeData.recordAchieved = true;
		}else{
			activeTimeChallengeData.recordAchieved = false;
		}
		
		currentPoints = 0;
		if (guiController != null){
			guiController.updatePoints(0);
		}
		
		return activeTimeChallengeData;
	}
	
	public void addPoints(int points) {
		// In a time challenge points accumulate; otherwise the value goes to the free-play stats
		// counter and replaces the shown total.
		if ( GameState.Instance.timeChallenge ){
			currentPoints += points;
		}else{
			GeneralStatsCounter.Instance.addTotalPointsFreePlay(points);
			currentPoints = points;
		}
		
		// check for clamping
		
		if (currentPoints < 0){
			currentPoints = 0;
		}
		
		if (guiController != null){
			guiController.updatePoints(currentPoints);
		}
	}
	
	// overload of addPoints
	public void addPoints(int points,string objectName){
		addPoints(points, objectName, Color.white);
	}
	
	public void addPoints(int points, string objectName,Color color){
		// Unlike the single-argument overload, this neither feeds the free-play counter nor clamps
		// at zero, and it also shows the per-object popup.
		if ( GameState.Instance.timeChallenge ){
			currentPoints += points;
		}else{
			currentPoints = points;
		}
		
		if (guiController != null){
			guiController.updatePoints(currentPoints);
			guiController.showSinglePoints(points,objectName,color);
		}
	}
	
	
	public void addComboPoints(int singlePoints, int points, string objectName, string comboName, int multiplier, int maxUnits, Color partialColor, Color singleColor, bool playSound) {
		// points is the combo's running total and is added in full on every partial hit.
		currentPoints += points;
		
		if (guiController != null){
			guiController.updatePoints(currentPoints);
			guiController.showSinglePoints(singlePoints,objectName,singleColor);
			guiController.showPartialComboPoints(points,comboName,multiplier,partialColor);
		}
	}
	
	public void addComboFinishedPoints(int points, string objectName, Color color){ // when combo is completed
		currentPoints += points;
		
		if (guiController != null){
			guiController.updatePoints(currentPoints);
			// A zero reward shows only the name; otherwise the name is followed by a line with the
			// bonus.
			if (points > 0){
				guiController.showCompletedComboLabel(objectName + "\n + "+points, color);
			}else{
				guiController.showCompletedComboLabel(objectName, color);
			}
		}
		
		// The finish sound plays each time a combo completes, even when no GUI controller is set.
		float pitch = SoundManager.GetPitch();
		SoundManager.PlayCappedSFX(GAMESounds.completedCombo,GAMESounds.CAPPED_ID,SoundManager.GetVolumeSFX(),pitch, Vector3.zero);
		
	}
	
	// Setters & Getters
	public int Points{
		get{
			return currentPoints;
		}
		set{
			currentPoints = value;
		}
	}
	
}
