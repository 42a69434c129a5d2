/*
 * Static reward logic for shares. A pending currentReward is paid once by grantCurrentReward,
 * which bumps the successful and rewarded share counters. It adds gold or gems through the live
 * GameplayResources when one exists, or straight into prefs otherwise. Then it clears the pending
 * reward.
 */
using UnityEngine;

public class SocialRewardController
{	
	private const int firstShareLevelLoadRequirement = 1;
	private const float firstShareLevelLoadProbability = 1.0f;
	
	private const int secondShareLevelLoadRequirement = 30;
	private const float secondShareLevelLoadProbability = 0.25f;
	
	private const int nextSharesLevelLoadRequirement = 100;
	private const float nextSharesLevelLoadProbability = 0.1f;
	
	
	/// <summary>
	/// Tier values: the first two tiers give 3 and 1 in gems (the false flag), and later tiers give
	/// 500 gold.
	/// </summary>
	private static socialRewardData firstReward = new socialRewardData(false, 3);
	private static socialRewardData secondReward = new socialRewardData(false, 1);
	private static socialRewardData nextReward = new socialRewardData(true, 500);
	
	/// <summary>
	/// The single pending reward shared by all callers; null means nothing is waiting to be
	/// granted.
	/// </summary>
	private static socialRewardData currentReward;

	public static socialRewardData getReward()
	{
		return null;
	}
	
	public static socialRewardData grantCurrentReward()
	{
		// Captured before clearing so the caller gets what was paid; the error path returns null.
		socialRewardData reward = currentReward;
		if(currentReward != null)
		{
			PrefsKeysMain.addSuccessFBShares(1);
			PrefsKeysMain.addRewardedFBShares(1);
			if(currentReward.RewardInGold)
			{
				// When no live GameplayResources exists, the amount is written directly to prefs
				// instead.
				if(GameplayResources.Instance != null)
				{
					GameplayResources.Instance.addGold(currentReward.RewardValue, true);
				}
				else 
				{
					PrefsKeysMain.addGold(currentReward.RewardValue);	
				}
			}
			else 
			{
				if(GameplayResources.Instance != null)
				{
					GameplayResources.Instance.addGems(currentReward.RewardValue, true);
				}
				else 
				{
					PrefsKeysMain.addGems(currentReward.RewardValue);	
				}
			}
			// Cleared so a repeated call logs an error instead of paying twice.
			currentReward = null;
		}
		else 
		{
			Debug.LogError("SocialRewardController, grantCurrentReward(), SocialRewardController.currentReward == null !!!");
		}
		return reward;
	}
	
	
	public class socialRewardData
	{
		private int rewardValue;
		/// <summary>
		/// The default is always overwritten by the constructor.
		/// </summary>
		private bool rewardInGold = true;
		
		public socialRewardData(bool rewardInGold, int rewardValue)
		{
			this.rewardInGold = rewardInGold;
			this.rewardValue = rewardValue;
		}
					
		public bool RewardInGold
		{
			get { return rewardInGold; }
		}
		
		public int RewardValue
		{
			get { return rewardValue; }
		}
	}
}
