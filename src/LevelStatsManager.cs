/*
 * Tracks play statistics for the active level (play count, first play, time since last play, time
 * challenges and played time) and writes each one to prefs under that level's keys.
 * startLevelStats must run first: it reloads the active level data, updates the counters and
 * starts the timer that stopCountingTimeAndSave later flushes. Instance finds or creates the
 * object but, unlike GeneralStatsCounter, does not keep it across loads.
 */
using UnityEngine;
using System;

public class LevelStatsManager : MonoBehaviour 
{
	public bool firstTimePlaying = false;
	private static LevelStatsManager instance;

	public LevelData activeLevelData;
	public long secondsFromLastPlayed;

	float timeStarted;
	
	public static LevelStatsManager Instance 
	{
		get 
		{
			if (instance == null) 
			{
				GameObject o = GameObject.Find("LevelStatsManager");
				if (o != null) 
				{
					
					LevelStatsManager levelStatsManager = o.GetComponent<LevelStatsManager>();
					if (levelStatsManager != null) 
					{
						instance = levelStatsManager;
					} 
					else 
					{
						instance = o.AddComponent<LevelStatsManager>();
					}
				}
				else
				{
					o = new GameObject("LevelStatsManager");
					instance = o.AddComponent<LevelStatsManager>();
				}
			}
			return instance;
		}
	}

	void Awake()
	{
		activeLevelData = Levels.Instance.getActiveLevelData();
	}

	public LevelParams getActiveLevel()
	{
		return activeLevelData.levelParams;
	}

	public LevelPrefs getActiveLevelPrefs()
	{
		return activeLevelData.levelPrefs;
	}
	
	public void startLevelStats()
	{

		// Reloading first makes the counters increment from stored values rather than stale
		// in-memory ones.
		Levels.Instance.loadActiveLevelData();
		activeLevelData = Levels.Instance.getActiveLevelData();
		if(activeLevelData.levelPrefs.played)
		{

			activeLevelData.levelPrefs.played = true;
			firstTimePlaying = false;
		}
		else
		{

			firstTimePlaying = true;
			PrefsKeys.setLevelKeyBool( activeLevelData.levelParams,
			                          PrefsKeys.LevelKey.Played,true);
		}
		
		activeLevelData.levelPrefs.timesPlayed ++;
		PrefsKeys.setLevelKeyInt(activeLevelData.levelParams,PrefsKeys.LevelKey.TotalPlayedCnt, activeLevelData.levelPrefs.timesPlayed);
		
		//lastPlayedTime
		long ticks = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
		
		// Both values are seconds counted from the start of DateTime's range; if lastPlayedTime is
		// still 0 the result is that whole count, while a replay 90 s later gives 90.
		secondsFromLastPlayed =  ticks - activeLevelData.levelPrefs.lastPlayedTime;
		
		activeLevelData.levelPrefs.lastPlayedTime = ticks;
		
		PrefsKeys.setLevelKeyString(activeLevelData.levelParams,PrefsKeys.LevelKey.LastPlayedTime, ticks.ToString());
		
		startCountingTime();
		GeneralStatsCounter.Instance.addLoadedLevelCount(1);
	}

	public void increaseTimeChallengesStarted()
	{
		activeLevelData.levelPrefs.timeChallengesStarted++;
		PrefsKeys.setLevelKeyInt(activeLevelData.levelParams,PrefsKeys.LevelKey.TotalTimeChallengeStarted, activeLevelData.levelPrefs.timeChallengesStarted);
	}

	public void increaseTimeChallengesFinished()
	{
		activeLevelData.levelPrefs.timeChallengesFinished++;
		PrefsKeys.setLevelKeyInt(activeLevelData.levelParams,PrefsKeys.LevelKey.TotalTimeChallengeFinished, activeLevelData.levelPrefs.timeChallengesFinished);
	}

	public void startCountingTime()
	{
		timeStarted = Time.time;
	}

	public void stopCountingTimeAndSave()
	{
		// Time.time is scaled, so time spent at the near-zero pause scale barely counts; e.g. a
		// start at 5 and a call at 65 add 60 to both totals, and the reset start keeps a later
		// call from adding it again.
		activeLevelData.levelPrefs.totalTime += Time.time - timeStarted;
		PrefsKeys.setLevelKeyFloat(activeLevelData.levelParams, PrefsKeys.LevelKey.TotalTimePlayed,activeLevelData.levelPrefs.totalTime);
		GeneralStatsCounter.Instance.addTotalTimePlayed(Time.time - timeStarted);
		timeStarted = Time.time;
	}

	public void LoadLevelStats()
	{
	}
	
}
