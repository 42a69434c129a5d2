using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The level's popups. Info popups wait in a queue and the one of highest priority shows first
/// (the earliest among equals); it leaves the queue only when answered: Ok or Yes runs its
/// callback, then the game resumes, which shows the next one. Tips replace each other and close
/// with their button or after their fade time. Also the record screen with its reward popup,
/// pause, social, unlock-level and upgrade popups.
/// </summary>
public class PopupController : MonoBehaviour
{
	public GuiBindings guiBindings;
	public PanelAnimationInfo popupBackground;

	public PanelAnimationInfo infoPanel;
	public UILabel infoTitleLabel;
	public UILabel infoTextLabel;
	public GameObject infoOkButton;
	public GameObject infoYesButton;
	public GameObject infoNoButton;
	public PopupInfo.PopupPictures[] infoPictures;

	public PanelAnimationInfo tipPanel;
	public UILabel tipLabel;
	public GameObject tipOkButton;
	public GameObject tipTimeChallengeButton;

	public PanelAnimationInfo recordPanel;
	public UILabel recordScoreLabel;
	public UILabel recordBestLabel;
	public UILabel recordGoldLabel;
	public UILabel recordGemsLabel;
	public UISprite[] recordStars;
	public GameObject newRecordMark;
	public PanelAnimationInfo rewardPanel;
	public UILabel rewardLabel;

	public PanelAnimationInfo pausePanel;
	public GameObject replayButton;

	public PanelAnimationInfo socialPanel;
	public UILabel socialLabel;
	public UILabel socialRewardLabel;
	public GameObject socialYesButton;
	public GameObject socialNoButton;
	public GameObject socialOkButton;

	public UnlockLevelPopup unlockLevelPopup;
	public PanelAnimationInfo upgradePanel;

	private List<PopupInfo> queue = new List<PopupInfo>();
	private PopupInfo shownPopup;
	private bool pauseVisible;
	private bool socialVisible;
	private bool rewardPopupWithRecord;
	private PopupCallbackManager.popupCallbackMethod tipCallback;
	private object[] tipArgs;

	#region info
	public void setInfoData(PopupInfo.infoPopupCloseType closeType, string text, PopupInfo.infoPopupPictureType picture, int priority, bool titleOnly, PopupCallbackManager.popupCallbackMethod callbackMethod, params object[] args)
	{
		queue.Add(new PopupInfo(closeType, text, picture, priority, titleOnly, callbackMethod, args));
	}

	/// <summary>
	/// Shows the first popup of highest priority; false when none waits.
	/// </summary>
	public bool showPopupInQueue()
	{
		if (queue.Count == 0)
		{
			return false;
		}
		PopupInfo next = queue[0];
		foreach (PopupInfo popup in queue)
		{
			if (popup.priority > next.priority)
			{
				next = popup;
			}
		}
		shownPopup = next;
		infoTitleLabel.text = next.titleOnly ? next.text : string.Empty;
		infoTextLabel.text = next.titleOnly ? string.Empty : next.text;
		NGUITools.SetActive(infoOkButton, next.closeType == PopupInfo.infoPopupCloseType.Ok);
		NGUITools.SetActive(infoYesButton, next.closeType == PopupInfo.infoPopupCloseType.YesNo);
		NGUITools.SetActive(infoNoButton, next.closeType == PopupInfo.infoPopupCloseType.YesNo);
		foreach (PopupInfo.PopupPictures picture in infoPictures)
		{
			NGUITools.SetActive(picture.Picture, picture.pictureType == next.pictureType);
		}
		infoPanel.Animate(true);
		refreshBackground();
		return true;
	}

	/// <summary>
	/// Showing shows the queue's next popup; hiding leaves an unanswered popup in the queue.
	/// </summary>
	public void showInfoPopup(bool show)
	{
		if (show)
		{
			showPopupInQueue();
		}
		else
		{
			shownPopup = null;
			infoPanel.Animate(false);
			refreshBackground();
		}
	}

	/// <summary>
	/// The Ok and Yes buttons.
	/// </summary>
	public void infoOkPressed()
	{
		closeInfoPopup(true);
	}

	public void infoNoPressed()
	{
		closeInfoPopup(false);
	}

	private void closeInfoPopup(bool accepted)
	{
		PopupInfo popup = shownPopup;
		queue.Remove(popup);
		showInfoPopup(false);
		if (accepted && popup.callbackMethod != null)
		{
			popup.callbackMethod(popup.args);
		}
		guiBindings.resumePressed();
	}

	public void showPopupBackground(bool show)
	{
		popupBackground.Animate(show);
	}

	private void refreshBackground()
	{
		showPopupBackground(shownPopup != null || pauseVisible);
	}
	#endregion

	#region tip
	/// <summary>
	/// A time challenge tip has the button that starts it; closeWithOk adds the Ok button. Either
	/// button closes the tip and runs the callback. A duration above 0 closes it on its own.
	/// </summary>
	public void showTip(bool isTimeChallenge, bool closeWithOk, string text, float autoFadeDuration = 0, PopupCallbackManager.popupCallbackMethod callbackMethod = null, params object[] args)
	{
		CancelInvoke("hideTipPopup");
		tipCallback = callbackMethod;
		tipArgs = args;
		tipLabel.text = text;
		NGUITools.SetActive(tipOkButton, closeWithOk);
		NGUITools.SetActive(tipTimeChallengeButton, isTimeChallenge);
		tipPanel.Animate(true);
		if (autoFadeDuration > 0)
		{
			Invoke("hideTipPopup", autoFadeDuration);
		}
	}

	public void hideTipPopup()
	{
		CancelInvoke("hideTipPopup");
		tipPanel.Animate(false);
	}

	public void tipPressed()
	{
		hideTipPopup();
		if (tipCallback != null)
		{
			tipCallback(tipArgs);
		}
	}
	#endregion

	#region record
	/// <summary>
	/// A star shows for each threshold reached; the best score is the new one on a record. The
	/// reward popup for sharing comes with the record screen when showRewardPopup is set.
	/// </summary>
	public void setRecordData(int points, int oneStarThreshold, int twoStarThreshold, int threeStarThreshold, int goldAward, int gemAwardFirstStar, int gemAwardSecondStar, int gemAwardThirdStar, int previousRecord, int previousStars, bool isNewRecord, bool showRewardPopup, bool rewardInGold, int rewardValue)
	{
		recordScoreLabel.text = points.ToString();
		recordBestLabel.text = (isNewRecord ? points : previousRecord).ToString();
		recordGoldLabel.text = goldAward.ToString();
		recordGemsLabel.text = (gemAwardFirstStar + gemAwardSecondStar + gemAwardThirdStar).ToString();
		int[] thresholds = { oneStarThreshold, twoStarThreshold, threeStarThreshold };
		for (int i = 0; i < recordStars.Length; i++)
		{
			recordStars[i].enabled = points >= thresholds[i];
		}
		NGUITools.SetActive(newRecordMark, isNewRecord);
		rewardPopupWithRecord = showRewardPopup;
		rewardLabel.text = "+" + rewardValue + " " + Localization.Get(rewardInGold ? "gold" : "gems");
	}

	public void showRecord(bool show, EveryplayReplayer replayer)
	{
		recordPanel.Animate(show);
		if (show)
		{
			replayer.showReplayerInPosition(1);
			if (rewardPopupWithRecord)
			{
				rewardPanel.Animate(true);
			}
		}
		else
		{
			hideRewardPopup();
		}
	}

	public void hideRewardPopup()
	{
		rewardPanel.Animate(false);
	}
	#endregion

	public void showPause(bool show, bool isReplayerAvailable)
	{
		pauseVisible = show;
		pausePanel.Animate(show);
		NGUITools.SetActive(replayButton, isReplayerAvailable);
		refreshBackground();
	}

	#region social
	public void showSocialPopup(string text, bool showYesNoButtons, bool showOkButton, int reward, bool rewardInGold)
	{
		socialVisible = true;
		socialLabel.text = text;
		socialRewardLabel.text = reward > 0 ? "+" + reward + " " + Localization.Get(rewardInGold ? "gold" : "gems") : string.Empty;
		NGUITools.SetActive(socialYesButton, showYesNoButtons);
		NGUITools.SetActive(socialNoButton, showYesNoButtons);
		NGUITools.SetActive(socialOkButton, showOkButton);
		socialPanel.Animate(true);
	}

	public void hideSocialPopup()
	{
		socialVisible = false;
		socialPanel.Animate(false);
	}

	public bool isSocialPopupVisible()
	{
		return socialVisible;
	}
	#endregion

	#region unlock level
	public void showUnlockLevelPopup(LevelParams levelToUnlock, LevelParams levelRequired, int starsRequired)
	{
		unlockLevelPopup.showLockedDoorPopup(levelToUnlock, levelRequired, starsRequired);
	}

	public void hideUnlockLevelPopup()
	{
		unlockLevelPopup.hideLockedDoorPopup();
	}

	/// <summary>
	/// Buys the shown level for its gem cost.
	/// </summary>
	public void unlockLevelPressed()
	{
		guiBindings.unlockLevelPressed(unlockLevelPopup.gemsToUnlock, unlockLevelPopup.levelToUnlcok);
	}

	/// <summary>
	/// Offers the time challenge that unlocks the shown level.
	/// </summary>
	public void timeChallengeForLevelPressed()
	{
		guiBindings.getTimeChallengeForThisLevel(unlockLevelPopup.levelRequired);
	}
	#endregion

	public void showUpgradeCharacterPopup()
	{
		upgradePanel.Animate(true);
	}

	public void hideCharacterPopup()
	{
		upgradePanel.Animate(false);
	}
}
