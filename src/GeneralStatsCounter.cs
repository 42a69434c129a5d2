/*
 * Counts app-wide statistics such as launches, active time, scene loads, activations and economy
 * totals, each forwarded to PrefsKeysMain or PrefsKeys as an addition. Instance finds or creates
 * the object and keeps it across scene loads. Active time is measured in unscaled real time from
 * timeStarted, flushed on pause and quit, and restarted on resume.
 */
using UnityEngine;

public class GeneralStatsCounter : MonoBehaviour {
	
	static GeneralStatsCounter instance;
	
	float timeStarted;
	
	public static GeneralStatsCounter Instance 
	{
		get {
			if (instance == null) 
			{
				GameObject o = GameObject.Find("GeneralStatsCounter");
				
				// When no object is found, a new one is created and kept across loads below.
				if (o != null) 
				{
					DontDestroyOnLoad(o);
					GeneralStatsCounter generalStatsCounter = o.GetComponent<GeneralStatsCounter>();
					if (generalStatsCounter != null) 
					{
						instance = generalStatsCounter;
					} 
					else 
					{
						instance = o.AddComponent<GeneralStatsCounter>();
					}
				}
				else
				{
					o = new GameObject("GeneralStatsCounter");
					DontDestroyOnLoad(o);
					instance = o.AddComponent<GeneralStatsCounter>();
				}
			}
			return instance;
		}
	}

	public void StartStatsCounter()
	{
		PrefsKeysMain.addLaunchCnt(1);
		
		// Real time is used so that time-scale changes do not affect the measured active time.
		timeStarted = Time.realtimeSinceStartup;
	}

	void OnLevelWasLoaded()
	{
		// Nothing is counted until Instance has been read once, because instance is only assigned
		// in that getter.
		if(instance != null)
		{
			instance.addTotalScenesLoaded(1);
		}
	}

	void saveTimeActive()
	{
		addTotalTimeActive(Time.realtimeSinceStartup - timeStarted);
		// Resetting the start after adding means the next flush counts only new time; e.g. a start
		// at 10 s and a pause at 70 s add 60, and the start becomes 70.
		timeStarted = Time.realtimeSinceStartup;
	}
	
	void startTimeActive()
	{
		timeStarted = Time.realtimeSinceStartup;
	}
	
	void  OnApplicationPause ( bool pause  ) 
	{
		if(pause)
		{
			saveTimeActive();
		}
		else
		{
			startTimeActive();
			Instance.addTotalAppActivations(1);
			reenableSound();
			// Invoke calls the method by name, so renaming reenableSound breaks this second call
			// three seconds later.
			Invoke("reenableSound", 3);
		}
	}
	
	void  OnApplicationQuit ()
	{
		saveTimeActive();
	}
	
	void  OnApplicationFocus ( bool focus   ) 
	{
		if(focus)
		{
			reenableSound();
		}
	}

	void reenableSound()
	{
		AudioListener.pause = false;
		AudioListener.volume = 1f;
	}
	
	public void addLoadedLevelCount(int cnt)
	{
		PrefsKeysMain.addLevelsLoaded(cnt);
	}

	public void addTimeChallengesStarted(int cnt)
	{
		// The stored total is read, increased by cnt and written back.
		PrefsKeys.setTimeChallengesStarted(cnt + PrefsKeys.getTimeChallengesStarted());
	}

	public void addTimeChallengesFinished(int cnt)
	{
		PrefsKeys.setTimeChallengesFinished(cnt + PrefsKeys.getTimeChallengesFinished());
	}
	
	public void addLaunchCount(int cnt)
	{
		PrefsKeysMain.addLaunchCnt(cnt);
	}

	public void addTotalTimePlayed(float timeToAdd)
	{
		PrefsKeysMain.addTotalTimePlayed( timeToAdd);
	}

	public void addTotalTimeActive(float timeToAdd)
	{
		PrefsKeysMain.addTotalTimeAppActive( timeToAdd);
	}
	
	public void addTotalScenesLoaded(int cnt)
	{
		PrefsKeysMain.addScenesLoaded( cnt);
	}
	
	public void addTotalAppActivations(int cnt)
	{
		PrefsKeysMain.addTotalAppActiveCnt( cnt);
	}
	
	public void addTotalGoldBought(int cnt)
	{
		PrefsKeysMain.addTotalGoldBought( cnt);
	}
	
	public void addTotalGemsBought(int cnt)
	{
		PrefsKeysMain.addTotalGemsBought( cnt);
	}
	
	public void addTotalGoldSpent(int cnt)
	{
		PrefsKeysMain.addTotalGoldSpent( cnt);
	}
	
	public void addTotalGemsSpent(int cnt)
	{
		PrefsKeysMain.addTotalGemsSpent( cnt);
	}
	
	public void addTotalPointsFreePlay(int cnt)
	{
		PrefsKeys.addTotalPointsFreePlay( cnt);
	}

	public void addTotalPointsTimeChallenge(int cnt)
	{
		PrefsKeys.addTotalPointsTimeChallenge(cnt);
	}
	
}
