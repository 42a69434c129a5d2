using UnityEngine;

/// <summary>
/// Popup with the result of a social post: a text, yes/no or ok buttons and an optional reward.
/// </summary>
public class SocialPopupController : MonoBehaviour
{
	public UILabel textLabel;
	public GameObject yesNoButtons;
	public GameObject okButton;
	public GameObject reward;
	public UILabel rewardLabel;
	public UISprite goldIcon;
	public UISprite gemsIcon;

	/// <summary>
	/// The reward part is shown only for a reward above 0.
	/// </summary>
	public void showPopup(string text, bool showYesNoButtons, bool showOkButton, int rewardValue, bool rewardInGold)
	{
		textLabel.text = text;
		NGUITools.SetActive(yesNoButtons, showYesNoButtons);
		NGUITools.SetActive(okButton, showOkButton);
		rewardLabel.text = rewardValue.ToString();
		goldIcon.enabled = rewardInGold;
		gemsIcon.enabled = !rewardInGold;
		NGUITools.SetActive(reward, rewardValue > 0);
		NGUITools.SetActive(gameObject, true);
	}
}
