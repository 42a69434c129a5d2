/*
 * Unlocks a purchased level by setting its prefs flags, recording the gem cost in statistics and
 * reporting the purchase, then reloads and starts the level; LevelUnlockRequirments holds a level
 * with the points and stars needed for it.
 */
using UnityEngine;

public class LevelUnlockController  
{
	public static void unlockLevel(int gemCost, LevelParams levelToUnlock) //require level params
	{
		PrefsKeys.setLevelKeyBool(levelToUnlock, PrefsKeys.LevelKey.Purchased, true);
		PrefsKeys.setLevelKeyBool(levelToUnlock, PrefsKeys.LevelKey.Unlocked, true);

		// gemCost only feeds the spent-gems statistic here.
		GeneralStatsCounter.Instance.addTotalGemsSpent(gemCost);
		//send analytics		
		AnalyticsController.reportBuy(AnalyticsController.level_tag,levelToUnlock.makeString()); 
		//reload data so it isn't old from resources
		Levels.Instance.loadDataFromPrefs(levelToUnlock); 
		//actually start the level
		Levels.Instance.loadLevel(levelToUnlock, true); 
	}

}

public class LevelUnlockRequirments
{
	public LevelParams level;
	public int points;
	public int stars;

	public LevelUnlockRequirments(LevelParams lvl, int pointsToUnlock, int starsToUnlock)
	{
		this.level = lvl;
		this.points = pointsToUnlock;
		this.stars = starsToUnlock;
	}

}
