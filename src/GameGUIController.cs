/*
 * Front end for the in-game HUD and popups. Most methods forward to elements.labelController
 * (score, timer, gold, gems) or to elements.popupController (record, pause, tips, info, social and
 * reward popups). The rest show or hide HUD groups by calling Animate on their animation arrays
 * and play a capped interface sound. A few bool fields remember what was last shown, and
 * showDoorInteractionButton and showRecord use interactionOn to decide what the interaction icon
 * should do.
 */
using UnityEngine;

public class GameGUIController : MonoBehaviour
{
		/// <summary>
		/// The interaction type's enum name is appended to this prefix to pick the icon sprite, so
		/// sprite names must match the enum names.
		/// </summary>
		private const string INTERACTION_SPRITE_BASE_NAME = "ikona ";	//HARDCODED
	
		public GUIElements elements;
		public EveryplayReplayer replayer;
		
		private InteractionController.InteractionType interactionType;
	
		/// <summary>
		/// These flags hold the last visibility requested for each HUD group. Of them,
		/// interactionOn decides whether the interaction icon comes back after the door button
		/// hides.
		/// </summary>
		bool turnControllsOn = false;
		bool turnResourcesOn = false;
		bool turnTimerOn = false;
		bool PointsOn = false;
		bool PauesOn = false;
		bool interactionOn = false;
	
		bool recordOn = false; //referente aos resultados da fase
		bool pauseOn = false;  //referente ao pause da fase(desnecessario)
		bool shopVissible = false;
	
		/// <summary>
		/// fade takes the opposite of a visibility flag, which is why passing false here shows the
		/// joystick.
		/// </summary>
		public void showJoystick ()
		{
				elements.joyStick.fade (false);
		}
		
		public void showJump ()
		{
				elements.ControllsAnimations [0].Animate (true);
		}
		public void showScratch ()
		{
				elements.ControllsAnimations [1].Animate (true);
		}
		public void showInteraction ()
		{
				elements.InteractionAnimation.Animate (true);
		}
		public void hideMainLoading ()
		{
				elements.loadingAnimationTween.ResetToBeginning ();
				elements.loadingAnimationTween.from = 1;
				elements.loadingAnimationTween.to = 0;
				elements.loadingAnimationTween.duration = 0.5f;
				elements.loadingAnimationTween.PlayForward ();
		}

		/// <summary>
		/// Each showHud overload handles one more HUD group than the one before: controls, then
		/// timer, then interaction, then pause, points and resources. Groups that a shorter
		/// overload leaves out keep their current state. Every overload plays the swipe sound once.
		/// </summary>
		public void showHud (bool controllsOn)
		{
				turnControllsOn = controllsOn;
				elements.joyStick.fade (!turnControllsOn);
				for (int i=0; i<elements.ControllsAnimations.Length; i++) {
						elements.ControllsAnimations [i].Animate (turnControllsOn);
				}
				SoundManager.PlayCappedSFX (SoundManager.LoadFromGroup("swipeGUI"), "gameGUISounds",SoundManager.GetVolumeSFX(), SoundManager.GetPitchSFX(), Vector3.zero);
		}

		public void showHud (bool controllsOn, bool timmerOn)
		{

				turnControllsOn = controllsOn;
				elements.joyStick.fade (!turnControllsOn);
				for (int i=0; i<elements.ControllsAnimations.Length; i++) {
						elements.ControllsAnimations [i].Animate (turnControllsOn);
				}
				turnTimerOn = timmerOn;
				for (int i=0; i<elements.TimerAnimation.Length; i++) {
						elements.TimerAnimation [i].Animate (turnTimerOn);
				}

				SoundManager.PlayCappedSFX (SoundManager.LoadFromGroup("swipeGUI"), "gameGUISounds",SoundManager.GetVolumeSFX(), SoundManager.GetPitchSFX(), Vector3.zero);
		}

		public void showHud (bool controllsOn, bool timmerOn, bool interactionOn)
		{
		
				turnControllsOn = controllsOn;
				elements.joyStick.fade (!turnControllsOn);
				for (int i=0; i<elements.ControllsAnimations.Length; i++) {
						elements.ControllsAnimations [i].Animate (turnControllsOn);
				}

				turnTimerOn = timmerOn;
				for (int i=0; i<elements.TimerAnimation.Length; i++) {
						elements.TimerAnimation [i].Animate (turnTimerOn);
				}
				this.interactionOn = interactionOn;
				elements.InteractionAnimation.Animate (interactionOn);

				SoundManager.PlayCappedSFX (SoundManager.LoadFromGroup("swipeGUI"), "gameGUISounds",SoundManager.GetVolumeSFX(), SoundManager.GetPitchSFX(), Vector3.zero);
		}

		/// <summary>
		/// One flag drives the pause, points and resource groups together.
		/// </summary>
		public void showHud (bool controllsOn, bool timmerOn, bool interactionOn, bool pausePointsResourcesOn)
		{

				turnControllsOn = controllsOn;
				elements.joyStick.fade (!turnControllsOn);
				for (int i=0; i<elements.ControllsAnimations.Length; i++) {
						elements.ControllsAnimations [i].Animate (controllsOn);
				}
				turnTimerOn = timmerOn;
				for (int i=0; i<elements.TimerAnimation.Length; i++) {
						elements.TimerAnimation [i].Animate (turnTimerOn);
				}
				this.interactionOn = interactionOn;
				elements.InteractionAnimation.Animate (interactionOn);

				PauesOn = pausePointsResourcesOn;
				PointsOn = pausePointsResourcesOn;
				turnResourcesOn = pausePointsResourcesOn;
				for (int i=0; i<elements.PointsAnimation.Length; i++) {
						elements.PointsAnimation [i].Animate (PointsOn);
				}
				for (int i=0; i<elements.PauseAnimation.Length; i++) {
						elements.PauseAnimation [i].Animate (PauesOn);
				}
				for (int i=0; i< elements.ResourceAnimation.Length; i++) {
						elements.ResourceAnimation [i].Animate (turnResourcesOn);
				}

				SoundManager.PlayCappedSFX (SoundManager.LoadFromGroup("swipeGUI"), "gameGUISounds",SoundManager.GetVolumeSFX(), SoundManager.GetPitchSFX(), Vector3.zero);
		}

		/// <summary>
		/// This turns every HUD group off and still plays the swipe sound.
		/// </summary>
		public void hideHud ()
		{
				showHud (false, false, false, false);
		}

		public void setInteraction (InteractionController.InteractionType type)
		{
				interactionType = type;
				// For example, a type named Door gives the sprite name
				// INTERACTION_SPRITE_BASE_NAME + "Door".
				elements.InteractionSprite.spriteName = INTERACTION_SPRITE_BASE_NAME + type.ToString ();
		}

		/// <summary>
		/// Unlike the overload with no arguments, this one also records interactionOn and plays the
		/// event sound, but only when showing.
		/// </summary>
		public void showInteraction (bool interactionOn)
		{
				this.interactionOn = interactionOn;
				elements.InteractionAnimation.Animate (interactionOn);
				if (interactionOn) {
						SoundManager.PlayCappedSFX ("event", "gameGUISounds",SoundManager.GetVolumeSFX(), SoundManager.GetPitchSFX(), Vector3.zero);

				}

		}
	
		public void showDoorInteractionPopup (LevelParams levelToUnlock, LevelParams levelRequired, int starsRequired)
		{
				elements.popupController.showUnlockLevelPopup (levelToUnlock, levelRequired, starsRequired);
		}
		public void hideDoorInteractionPopup ()
		{
				elements.popupController.hideUnlockLevelPopup ();
		}


  		/// <summary>
  		/// The door button replaces the interaction icon while it is shown. Hiding the button
  		/// brings the icon back only if interactionOn is still set. The event sound plays at two
  		/// thirds of the normal pitch to set it apart from the one in showInteraction.
  		/// </summary>
  		public void showDoorInteractionButton (bool show)
		{
				if (show) {
						SoundManager.PlayCappedSFX ("event", "gameGUISounds",SoundManager.GetVolumeSFX(), SoundManager.GetPitchSFX() * 0.66f, Vector3.zero);
				}
				elements.DoorInteractionAnimation.Animate (show);
				if (show) {
						if (interactionOn) {
								elements.InteractionAnimation.Animate (false);
						}
				} else {
						if (interactionOn)
								elements.InteractionAnimation.Animate (interactionOn);
				}
		}

		public EasyJoystick getJoystick ()
		{
				// GetComponent returns null if the joystick object has no EasyJoystick.
				return elements.joyStick.gameObject.GetComponent<EasyJoystick> ();
		}

		public void updatePoints (int total)
		{
				elements.labelController.updatePoints (total);
		}

		public void showSinglePoints (int value, string objName, Color color)
		{
				// For example, value 50 and objName "Vase" give the label "Vase +50".
				elements.labelController.updateSmallLabel (objName + " +" + value.ToString (), color);
		}

		public void showSinglePoints (int value, string objName)
		{
				showSinglePoints (value, objName, Color.white);
		}

		public void showPartialComboPoints (int value, string objName, int multiplier, Color color)
		{
				// Only the multiplier reaches the label, so value 120 with multiplier 3 for "Vase"
				// shows "Vase x3".
				elements.labelController.updateMediumLabel (objName + " x" + multiplier, color);
		}

		public void showPartialComboPoints (int value, string objName, int multiplier)
		{
				showPartialComboPoints (value, objName, multiplier, Color.white);
		}
		public void showCompletedComboLabel (string name, Color color)
		{
				// Combo names use the big label at size 40. The overload without a color below
				// uses red.
				elements.labelController.updateBigLabel (name, color, 40);
		}

		public void showCompletedComboLabel (string name)
		{
				showCompletedComboLabel (name, Color.red);
		}

		public void updatePoints (int total, int added)
		{
				elements.labelController.updatePoints (total, added);
		}

		// Timer methods

		public void updateTimer (string formattedTime, Color color)
		{
				elements.labelController.updateTimer (formattedTime, color);
		}

		// Resources methods

		public void updateGold (int total, int added)
		{
				elements.labelController.updateGold (total, added);
		}

		public void updateGems (int total, int added)
		{
				elements.labelController.updateGems (total, added);
		}

		public void setResources (int totalGold, int totalGems)
		{
				elements.labelController.setResources (totalGold, totalGems);
		}

		/// <summary>
		/// Starting the countdown also closes the info popup and its background so they cannot
		/// cover the counter.
		/// </summary>
		public void showCountDown (string text)
		{
				elements.labelController.showCounter (text);
				elements.popupController.showInfoPopup (false);
				elements.popupController.showPopupBackground (false);
		}
	
		public void hideBigLabel ()
		{
				elements.labelController.fadeBigLabelOut ();
		}

		/// <summary>
		/// showDoorInteractionButton(false) turns the interaction icon back on when interactionOn
		/// is set, so the Animate(false) after it is needed to keep the icon hidden behind the
		/// record screen.
		/// </summary>
		public void showRecord (bool show)
		{
				elements.popupController.showRecord (show, replayer);
				showDoorInteractionButton (false);
				elements.InteractionAnimation.Animate (false);

		}

		public void setRecordData (int points, int oneStarThreshold, int twoStarThreshol, int threeStarThreshold, int goldAward, int gemAwardFirstStar, int gemAwardSecondStar, int gemAwardThirdStar, int previousRecord, int previousStars, bool isNewRecord, bool showRewardPopup = false, bool rewardInGold = false, int rewardValue = 0)
		{
				elements.popupController.setRecordData (points, oneStarThreshold, twoStarThreshol, threeStarThreshold, goldAward, gemAwardFirstStar, gemAwardSecondStar, gemAwardThirdStar, previousRecord, previousStars, isNewRecord, showRewardPopup, rewardInGold, rewardValue);
		}

		/// <summary>
		/// The replayer is placed at position 0 only when pausing. Its return value tells the pause
		/// popup whether to offer a replay, and unpausing hides it again.
		/// </summary>
		public void showPausePopup (bool show)
		{
				bool isReplayerAvailable = false;
				if (show) {
						// Show replayer in position 0 only when showing the pause window
						isReplayerAvailable = replayer.showReplayerInPosition (0);
				} else {
						// Hide replayer
						replayer.hideReplayer ();
				}
				elements.popupController.showPause (show, isReplayerAvailable);
		}
	
		public void showInfoPopup (bool show)
		{
				elements.popupController.showInfoPopup (show);	
		}

		/// <summary>
		/// Returns whatever popupController reports for its queue.
		/// </summary>
		public bool showPopupInQueue ()
		{
				return elements.popupController.showPopupInQueue ();
		}

		//set autofadeduration = 0 or not pass to show just with ok button
		public void showTip (bool isTimeChallenge, bool closeWithOk, string text, float autoFadeDuration = 0, PopupCallbackManager.popupCallbackMethod callbackMethod = null, params object[] args)
		{
				elements.popupController.showTip (isTimeChallenge, closeWithOk, text, autoFadeDuration, callbackMethod, args);
		}
	
		public void hideTip ()
		{
				elements.popupController.hideTipPopup ();
		}

		/// <summary>
		/// Popups without an explicit priority get 50.
		/// </summary>
		public void setInfoData (PopupInfo.infoPopupCloseType closeType, string text, PopupInfo.infoPopupPictureType picture, int priority = 50, bool titleOnly = false, PopupCallbackManager.popupCallbackMethod callbackMethod = null, params object[] args)
		{
				elements.popupController.setInfoData (closeType, text, picture, priority, titleOnly, callbackMethod, args);
		}

		public void showSocialPopup (string text, bool showYesNoButtons, bool showOkButton, int reward = 0, bool rewardInGold = true)
		{
				elements.popupController.showSocialPopup (text, showYesNoButtons, showOkButton, reward, rewardInGold);
		}

		public void hideSocialPopup ()
		{
				elements.popupController.hideSocialPopup ();
		}

		public bool isSocialPopupVisible ()
		{
				return elements.popupController.isSocialPopupVisible ();
		}

		/// <summary>
		/// shopVissible only reflects calls to this method, so showing or hiding the panel any
		/// other way leaves isShopVissible out of date.
		/// </summary>
		public void showInappPanel (bool show)
		{
				shopVissible = show;
				elements.InappPanelAnimation.Animate (show);
		}

		public bool isShopVissible ()
		{
				return shopVissible;
		}


		public void hideRewardPopup ()
		{
				elements.popupController.hideRewardPopup ();
		}

		public void showUpgradeCharacterPopup ()
		{
				elements.popupController.showUpgradeCharacterPopup ();
		}

		public void hideCharacterPopup ()
		{
				elements.popupController.hideCharacterPopup ();
		}
		/// <summary>
		/// A zero duration is ignored, which leaves the cooldown sprite as it was, and so is a
		/// missing attackCoolDown.
		/// </summary>
		public void setAttackCooldown(float coolDownTime)
		{
			if(elements.attackCoolDown != null && coolDownTime != 0)
				elements.attackCoolDown.starCooldownTimmer(coolDownTime);
		}
}

/// <summary>
/// Serializable lets Unity show and save these five shake clips as one group inside a component's
/// inspector field.
/// </summary>
[System.Serializable]
public class animationList
{
		public AnimationClip shakeTop;
		public AnimationClip shakeDown;
		public AnimationClip shakeLeft;
		public AnimationClip shakeRight;
		public AnimationClip shakeScale;
}
