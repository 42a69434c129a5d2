using UnityEngine;

/// <summary>
/// Panel offering a reward in gold or gems for sharing.
/// </summary>
public class RewardPopup : MonoBehaviour
{
	public UILabel rewardLabel;
	public UISprite goldIcon;
	public UISprite gemsIcon;

	public void showReward(bool rewardInGold, int rewardValue)
	{
		rewardLabel.text = rewardValue.ToString();
		goldIcon.enabled = rewardInGold;
		gemsIcon.enabled = !rewardInGold;
		NGUITools.SetActive(gameObject, true);
	}

	public void closeRewardPanel()
	{
		NGUITools.SetActive(gameObject, false);
	}
}
