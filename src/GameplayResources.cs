/*
 * Holds the in-scene gold and gem balances, updates the GUI on each change and writes them to
 * prefs through saveResources. Rewards arrive through addReward, which unlocks levels or stuff
 * with a popup or adds money, and addResourcesWithoutPrefs changes balances without saving.
 * Instance finds an object named GameplayResources and reuses or adds the component; if no such
 * object exists it returns null.
 */
using UnityEngine;

public class GameplayResources : MonoBehaviour 
{
	static GameplayResources instance;
	string newLevelText = null;
	string newCatText = null;
	string newStuffText = null;

	int gold;
	int gems;

	public GameGUIController guiController;
	GameflowController gfController;

	public LayerMask playerLayer;
	void Start()
	{
		// addReward's popups go through gfController, which is set here only when an object named
		// GameflowController exists.
		GameObject gfob = GameObject.Find("GameflowController");
		if(gfob != null)
		{
			gfController = gfob.GetComponent<GameflowController>();
		}
        newLevelText = Localization.Get("new level unlocked");
        newCatText = Localization.Get("new cat unlocked");
        newStuffText = Localization.Get("new stuff unlocked");
    }

    public static GameplayResources Instance 
	{
		get  
		{
			if (instance == null) 
			{
				GameObject o = GameObject.Find("GameplayResources");
				if (o != null) 
				{
					GameplayResources rm = o.GetComponent<GameplayResources>();
					if (rm != null) 
					{
						instance = rm;
					} 
					else 
					{
						instance = o.AddComponent<GameplayResources>();
					}
				}
			}
			return instance;
		}
	}

	/// <summary>
	/// Must run before any add, otherwise balances start from zero and the next save overwrites the
	/// stored value with just the added amount.
	/// </summary>
	public void LoadFromPrefs()
	{
		gold = PrefsKeysMain.getGold();
		gems = PrefsKeysMain.getGems();
	}

	public void saveResources(bool saveGold, bool saveGems)
	{
		if(saveGold)
		{
			// Negative balances are clamped to zero in memory before being persisted, e.g. -5 is
			// saved as 0.
			if(gold< 0) gold = 0;
			PrefsKeysMain.setGold(gold);
		}
		if(saveGems)
		{
			if(gems < 0) gems = 0;
			PrefsKeysMain.setGems(gems);
		}
	}
	//added by looting items - when collapsing, reward screen does it
	public void addResourcesWithoutPrefs( int addedGold, int addedGems)
	{
        // Balances change in memory only; TimeToUpgradeController then checks against the new gold
        // total.
        gold += addedGold;
        guiController.updateGold(gold, addedGold);

        gems += addedGems;
        guiController.updateGems(gems, addedGems);

        TimeToUpgradeController.checkConditions(gold);
    }

    public void addGold(int goldToAdd)
	{
        // Defaults to no sound, while the one-argument addGems defaults to playing one.
        addGold(goldToAdd, false);
	}

    public void addGold(int goldToAdd, bool playSound)
    {
        gold += goldToAdd;
        saveResources(true, false);
        guiController.updateGold(gold, goldToAdd);

        if (playSound) SoundManager.PlayCappedSFX(GAMESounds.goldSound, GAMESounds.CAPPED_ID,
            SoundManager.Instance.volumeSFX, SoundManager.Instance.pitchSFX, transform.position);
    }

    public void addGems(int gemsToAdd)
    {
        addGems(gemsToAdd, true);
    }

    public void addGems(int gemsToAdd, bool playSound)
	{
		gems += gemsToAdd;
		saveResources(false,true);
        guiController.updateGems(gems, gemsToAdd);
        if (playSound) SoundManager.PlayCappedSFX(GAMESounds.gemSound, GAMESounds.CAPPED_ID,
            SoundManager.Instance.volumeSFX, SoundManager.Instance.pitchSFX, transform.position);
    }

    public void addReward(RewardData reward)
	{
		switch(reward.type) 
		{
		case RewardData.RewardType.None:
			break;
		case RewardData.RewardType.Level:
			if(reward.levelParams == null)
			{
				return;
			}
			
			// A stored value of 0 means locked; an already unlocked level gets no popup.
			if(PrefsKeys.getLevelKeyInt(reward.levelParams,PrefsKeys.LevelKey.Unlocked) == 0)
			{
				PrefsKeys.setLevelKeyInt(reward.levelParams,PrefsKeys.LevelKey.Unlocked,1);
				Levels.Instance.loadDataFromPrefs(reward.levelParams);
				// Level data was reloaded from prefs just before, so the in-memory LevelData
				// reflects the unlock.
				gfController.showInfoPopup(PopupInfo.infoPopupCloseType.YesNo, newLevelText, PopupInfo.levelParamsToPopupPictureType(reward.levelParams), 
                    50, false, PopupCallbackManager.openLevel, new object[] {reward.levelParams, gfController});
			}		
			break;
		case RewardData.RewardType.Stuff:
			if(PrefsKeys.getStuffParam(reward.stuffType, reward.stuffIndex, PrefsKeys.StuffKey.Unlocked) == false)
			{
				PrefsKeys.saveStuffKey(reward.stuffType, reward.stuffIndex, PrefsKeys.StuffKey.Unlocked, true);
				PrefsKeys.saveStuffKey(reward.stuffType, reward.stuffIndex, PrefsKeys.StuffKey.Visible, true);
				gfController.showInfoPopup(PopupInfo.infoPopupCloseType.Ok, newStuffText, PopupInfo.infoPopupPictureType.NewStuffUnlocked, 50, false, null);
			}
			break;
		case RewardData.RewardType.Money:
			int tGold = reward.gold;
			int tGems = reward.gems;

			if(reward.resourcesRandom)
			{
				// Integer Random.Range excludes its upper bound, hence the +1; e.g. minGold 5 and
				// gold 10 give a value from 5 to 10. A zero amount stays zero and is skipped
				// below.
				if(tGold != 0) tGold = Random.Range(reward.minGold, reward.gold + 1);
				if(tGems != 0) tGems = Random.Range(reward.minGems, reward.gems + 1);
            }

            if (tGold != 0) addGold(tGold, true);
            if (tGems != 0) addGems(tGems, true);

            break;
		}
	}

	public int Gold 
	{
		get 
		{
			return gold;
		}
		set
		{
			gold = value;
		}
	}

	public int Gems 
	{
		get 
		{
			return gems;
		}
		set
		{
			gems = value;
		}
	}
}
