/*
 * Reads and writes saved values per interaction through SimpleCrypt. The finished flag is stored
 * as 1 or 0 under interactionBase plus the ID. The completion counter is stored under
 * interactionBase plus completedCnt plus the ID. Each overload taking LevelParams first appends
 * the level key from PrefsKeys to the ID, so the same interaction gets a separate entry for each
 * level.
 */
using UnityEngine;

public static class PrefsKeysInteractions {
	
	public static string interactionBase = "interaction_";
	public static string completedCnt = "completedCnt_";
	
	public static bool getInteractionFinished(string interactionID)
	{
		// E.g. ID door gives key interaction_door, and its counter lives under
		// interaction_completedCnt_door.
		string key = interactionBase + interactionID;
		// Any stored value other than 1, including the default 0 for a missing key, counts as not
		// finished.
		if (SimpleCrypt.GetInt(key, 0) == 1)
		{
			return true;
		}
		return false;
	}
	public static bool getInteractionFinished(string interactionID, LevelParams level)
	{
		interactionID += PrefsKeys.getLevelMainKey(level.type, level.number, level.partNumber);
		return getInteractionFinished(interactionID);
	}
	
	
	
	public static void setInteractionFinished(string interactionID, bool value)
	{
		string key = interactionBase + interactionID;
		if (value)
		{
			SimpleCrypt.SetInt(key, 1);
		}
		else
		{
			SimpleCrypt.SetInt(key, 0);
		}
	}
	public static void setInteractionFinished(string interactionID, bool value, LevelParams level)
	{
		interactionID += PrefsKeys.getLevelMainKey(level.type, level.number, level.partNumber);
		setInteractionFinished(interactionID, value);
	}
	
	
	
	public static int getCompletedCount(string interactionID)
	{
		// With no default argument, a missing key yields whatever SimpleCrypt.GetInt returns by
		// itself.
		string key = interactionBase + completedCnt + interactionID;
		return SimpleCrypt.GetInt(key);
	}
	public static int getCompletedCount(string interactionID, int defaultValue)
	{
		string key = interactionBase + completedCnt + interactionID;
		return SimpleCrypt.GetInt(key, defaultValue);
	}
	public static int getCompletedCount(string interactionID, LevelParams level)
	{
		interactionID += PrefsKeys.getLevelMainKey(level.type, level.number, level.partNumber);
		return getCompletedCount(interactionID);
	}
	public static int getCompletedCount(string interactionID, LevelParams level, int defaultValue)
	{
		interactionID += PrefsKeys.getLevelMainKey(level.type, level.number, level.partNumber);
		return getCompletedCount(interactionID, defaultValue);
	}
	
	
	
	public static void setCompletedCount(string interactionID, int value)
	{
		string key = interactionBase + completedCnt + interactionID;
		SimpleCrypt.SetInt(key, value);
	}
	public static void setCompletedCount(string interactionID, int value, LevelParams level)
	{
		interactionID += PrefsKeys.getLevelMainKey(level.type, level.number, level.partNumber);
		setCompletedCount(interactionID, value);
	}
	
	
	public static void increaseCompletedCount(string interactionID, int value)
	{
		string key = interactionBase + completedCnt + interactionID;
		// A missing counter starts from 0, so adding 3 stores 3; a negative value lowers the
		// count.
		int curCount= SimpleCrypt.GetInt(key, 0);
		curCount += value;
		SimpleCrypt.SetInt(key, curCount);
	}
	public static void increaseCompletedCount(string interactionID, int value, LevelParams level)
	{
		interactionID += PrefsKeys.getLevelMainKey(level.type, level.number, level.partNumber);
		increaseCompletedCount(interactionID, value);
	}
}
