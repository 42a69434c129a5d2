/*
 * Plain result record for one time challenge, with every field starting at zero or false;
 * PointController fills the start values when a challenge begins and the collected amounts, stars,
 * gold, gems and record flag when it ends.
 */
using UnityEngine;

public class TimeChallengeData {
	public int startGold;
	public int startGems;
	public int collectedGold;
	public int collectedGems;
	public int starsReceived;
	public int score;
	public int previousRecord;
	public int previousStarsReceived;
	
	public int goldReceivedForStars;
	
	public int gemsReceived1Star;
	public int gemsReceived2Star;
	public int gemsReceived3Star;
	
	public bool recordAchieved;
	
	public TimeChallengeData() {
		startGems = 0;
		startGold = 0;
		collectedGold = 0;
		collectedGems = 0;
		starsReceived =0;
		score = 0;
		previousRecord = 0;
		previousStarsReceived = 0;
		
		goldReceivedForStars = 0;
		
		gemsReceived1Star = 0;
		gemsReceived2Star = 0;
		gemsReceived3Star = 0;
		
		recordAchieved = false;
	}
	
}
