/*
 * Drives the main menu scene. On start it applies saved settings and registers itself as the
 * receiver for social callbacks. If a social reward is pending, it shows the reward and switches
 * the Facebook button to a screenshot post. The result of that post comes back through the
 * interface methods below; on success they grant the reward. The other buttons load scenes or open
 * external pages.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour, SocialControllerInterface
{
	public RewardPopup rewardPopup;
	public SocialPopupController socialPopup;
	public UILabel freeVersion;
	private bool rewardFBShare = false;
	private SocialRewardController.socialRewardData reward;
	
	void Start ()
	{
		SettingsController.applySettingsFromPrefs();
		
		// Unity keeps the time scale across scene loads, so this clears any pause left by an
		// earlier scene.
		Time.timeScale = 1.0f;
		
		InfoFeedback.Instance.init();
		
		// This must run before any post starts, or the callbacks below will not reach this menu.
		SocialControllerPro.Instance.setReceiver(this);
		
		SocialRewardController.socialRewardData rewardData = SocialRewardController.getReward();
		// reward and rewardFBShare are set together, so postSuccess can read reward whenever a
		// rewarded share was offered.
		if (rewardData != null)
		{
			rewardPopup.showReward(rewardData.RewardInGold, rewardData.RewardValue);
			reward = rewardData;
			rewardFBShare = true;
		}
		freeVersion.text = Localization.Get("buy full");
		NotificationController.Instance.StartState();
	}
	
	public void goToCatCustomization()
	{
		Application.LoadLevel(SceneManager.catCustomization);
	}
	
	public void goToSettings()
	{
		Application.LoadLevel(SceneManager.settings);
	}
	
	private void showFBReward(bool rewardIngGold, int rewardValue)
	{
		if (!ConnectionChecker.isConnectedToInternet())
			return;
		
		rewardPopup.showReward(rewardIngGold, rewardValue);
	}
	
	public void shareFacebook()
	{
		// With a pending reward the button posts a screenshot and waits for a callback; otherwise
		// it only opens a page.
		if (rewardFBShare)
		{
			SocialControllerPro.Instance.postFBScreenShot(Localization.Get("https://play.google.com/store/apps/details?id=com.eltatra.bunnysimulator"),
										  Localization.Get("facebook title"),
			                              Localization.Get("facebook description"),
										  "http://game-promo.example/promo.jpg",
										  false);
		}
		else
			Application.OpenURL(Localization.Get("https://www.facebook.com/pages/Cat-Simulator/318787088290471"));
	}
	
	public void shareTwitter()
	{
		Application.OpenURL(Localization.Get("https://twitter.com/CatSimulator3D"));
	}
	
	public void openEveryplay()
	{
	}
	
	public void buyFullTouch()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.eltatra.bunnysimulator");
	}
	
	//SocialControllerInterface
	public void authorizationFailed()
	{
		Debug.Log("MainMenu, authorizationFailed()");
		socialPopup.showPopup(Localization.Get("authorization failed"), false, true, 0, true);
	}
	
	public void postSuccess()
	{
		Debug.Log("MainMenu, postSuccess()");
		socialPopup.showPopup(Localization.Get("purchase success"), false, true, reward.RewardValue, reward.RewardInGold);
		SocialRewardController.grantCurrentReward();
		rewardPopup.closeRewardPanel();
		// Clearing the flag sends later presses back to the plain page instead of another rewarded
		// post.
		rewardFBShare = false;
	}
	
	public void postCanceled()
	{
		Debug.Log("MainMenu, postCanceled()");
		socialPopup.showPopup(Localization.Get("post not send"), true, false, 0, true);
	}
	
	public void postFailed()
	{
		Debug.Log("MainMenu, postFailed()");
		socialPopup.showPopup(Localization.Get("authorization failed"), false, true, 0, true);
	}
}
