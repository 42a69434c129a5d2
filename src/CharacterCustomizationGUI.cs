/*
 * Holds the customization screen's widgets and shows or hides each one through
 * NGUITools.SetActive, or sets the text and colour of its labels. The outcomes of sharing each
 * show a popup with a localized message, and hideSocialInfoPopup closes it. Photo mode swaps the
 * menu panel for the share button.
 */
using UnityEngine;

/// <summary>
/// Widgets of the customization screen that CharacterCustomization shows and hides.
/// </summary>
public class CharacterCustomizationGUI : MonoBehaviour
{
	public UILabel displayName;
	public GameObject price;
	public UILabel priceLabel;
	public UISprite priceGoldIcon;
	public UISprite priceGemsIcon;
	public GameObject playButton;
	public GameObject leftArrow;
	public GameObject rightArrow;
	public GameObject buyFullButton;
	public GameObject buyFullPanel;
	public GameObject inAppsPanel;
	/// <summary>
	/// The controls hidden in photo mode; the photo button itself stays outside.
	/// </summary>
	public GameObject menuPanel;
	public GameObject twitterShareButton;
	public GameObject socialInfoPopup;
	public UILabel socialInfoLabel;
	public RewardPopup rewardPopup;

	public void changeDisplayName(string text)
	{
		displayName.text = text;
	}

	public void changeDisplayColor(Color color)
	{
		displayName.color = color;
	}

	/// <summary>
	/// Exactly one currency icon is enabled. For example, setPrice(false, 120) shows "120" with the
	/// gems icon.
	/// </summary>
	public void setPrice(bool isGold, int value)
	{
		priceLabel.text = value.ToString();
		priceGoldIcon.enabled = isGold;
		priceGemsIcon.enabled = !isGold;
	}

	public void showPrice(bool show)
	{
		NGUITools.SetActive(price, show);
	}

	public void showPlay(bool show)
	{
		NGUITools.SetActive(playButton, show);
	}

	public void showLeftArrow(bool show)
	{
		NGUITools.SetActive(leftArrow, show);
	}

	public void showRightArrow(bool show)
	{
		NGUITools.SetActive(rightArrow, show);
	}

	public void showBuyFullButton(bool show)
	{
		NGUITools.SetActive(buyFullButton, show);
	}

	public void openBuyFullPanel(bool open)
	{
		NGUITools.SetActive(buyFullPanel, open);
	}

	public void showInApps(bool show)
	{
		NGUITools.SetActive(inAppsPanel, show);
	}

	/// <summary>
	/// Photo mode hides the menu and offers the share button for the photo.
	/// </summary>
	public void showPhotoMode(bool show)
	{
		// The menu is inverted against show, so entering photo mode hides it and leaving it shows
		// it again.
		NGUITools.SetActive(menuPanel, !show);
		showTwitterShareButton(show);
	}

	public void showTwitterShareButton(bool show)
	{
		NGUITools.SetActive(twitterShareButton, show);
	}

	/// <summary>
	/// The reward popup displays the reward itself.
	/// </summary>
	public void showRewardPopup(bool rewardInGold, int rewardValue)
	{
		rewardPopup.showReward(rewardInGold, rewardValue);
	}

	public void authorizationFailed()
	{
		showSocialInfoPopup(Localization.Get("authorization failed"));
	}

	public void postSuccess()
	{
		showSocialInfoPopup(Localization.Get("congratulations"));
	}

	public void postCanceled()
	{
		showSocialInfoPopup(Localization.Get("post not send"));
	}

	/// <summary>
	/// A cancelled post and a failed post show the same "post not send" message.
	/// </summary>
	public void postFailed()
	{
		showSocialInfoPopup(Localization.Get("post not send"));
	}

	public void hideSocialInfoPopup()
	{
		NGUITools.SetActive(socialInfoPopup, false);
	}

	private void showSocialInfoPopup(string text)
	{
		// The label text is set before the popup is activated, so it never appears with an old
		// message.
		socialInfoLabel.text = text;
		NGUITools.SetActive(socialInfoPopup, true);
	}
}
