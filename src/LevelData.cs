using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Level settings with their saved progress and rewards.
/// </summary>
[System.Serializable]
public class LevelData 
{
	public string displayName;
	public string sceneName;
	
	//rewards
	public int gold;
	public int gems;

	//points to start giving gold for level
	//if pointsForOneGold == 0, gold will be given all at once
	//if not 0, player will receive gold for every X points acquired
	public int pointsStartGivingGold;
	public int pointsForOneGold;

	public int pointsOneStar;
	public int pointsTwoStar;
	public int pointsThreeStar;
	
	public bool goldInsteadGemsForStars;
	public int gemsOneStar;
	public int gemsTwoStar;
	public int gemsThreeStar;
	
	public bool unlockedByDefault;


	[SerializeField]
	public LevelParams levelParams;
	[SerializeField]
	public LevelPrefs levelPrefs;
	public List<RewardData> rewards;
}

[System.Serializable]
public class LevelPrefs 
{
	public bool initialized = false;
	public bool unlocked = false;
	public bool purchased = false;
	public bool played = false;
	public long lastPlayedTime = 0;
	public int record = 0;
	public int stars = 0;
	public int timesPlayed = 0;
	public float totalTime = 0;
	public int timeChallengesStarted = 0;
	public int timeChallengesFinished = 0;
}
