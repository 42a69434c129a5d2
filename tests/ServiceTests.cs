/*
 * Checks the game's outside services through printed lines and saved prefs. These are the shop and
 * purchases, interstitial ads, replay recording, sharing, analytics and language choice. Most
 * tests start from level, which saves the first-launch pref and lets prepare set more before
 * restarting into House. The purchase answer, the analytics score cap and the UI culture are
 * static. Each test that changes one puts it back in a finally block, so later tests start from
 * the usual values.
 */
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

public class ServiceTests
{
	/// <summary>
	/// A level opened after the first launch (so without the tutorial); prepare runs on the saved prefs first.
	/// </summary>
	static Play level(System.Action prepare = null)
	{
		Play play = new Play("House");
		PrefsKeysMain.setFirstLaunch(false);
		prepare?.Invoke();
		play = play.restart("House");
		play.run("wait 5");
		return play;
	}

	static string openShop(Play play)
	{
		// Sets network reachability to local area network before opening the shop. The 1.2-second
		// wait covers its loading bar.
		EngineHost.Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		return play.run("tap InputController openShop", "wait 1.2");
	}

	[Fact]
	public void shopInALevelShowsEachPackAndAnUnpaidPurchaseTakesNothing()
	{
		Play play = level();
		string shop = openShop(play);
		Assert.Contains("panel LoadingBar shown", shop);
		Assert.Contains("panel InAppWindow shown", shop);
		Assert.Contains("label PackTitle: starter pack\nlabel PackCost: 1.99$", shop.Replace("\r", ""));
		Assert.Contains("label PackGems: 15\nlabel PackGold: 3k", shop.Replace("\r", ""));
		Assert.Contains("label PackTitle: cat of wall street", shop);

		// Purchases answer unpaid by default. Buying pack 1 therefore shows the failure message
		// and leaves gold and ads as they were.
		string answer = play.run("tap InAppPanel InApp_1", "wait 0.2");
		Assert.Contains("label FeedbackMessage: The purchase did not go through. No money was taken from your account.", answer);
		Assert.Contains("panel FeedbackPanel shown", answer);
		Assert.Equal(0, PrefsKeysMain.getGold());
		Assert.True(PrefsKeysMain.getAdsEnabled());
	}

	[Fact]
	public void paidPurchaseAddsGoldAndGemsTurnsAdsOffCountsReportsAndThanks()
	{
		Play play = level(() => PrefsKeysMain.setGold(100));
		openShop(play);
		// Paid answers are on only around the tap. finally restores unpaid even if the run throws.
		AndroidInAppPurchaseManager.instance.answerPaidForTests(true);
		string answer;
		try
		{
			answer = play.run("tap InAppPanel InApp_6", "wait 0.2");
		}
		finally
		{
			AndroidInAppPurchaseManager.instance.answerPaidForTests(false);
		}
		// Pack 6 adds 20000 gold to the seeded 100, giving 20100, and 1000 gems. It turns ads off,
		// stores the totals bought, reports the purchase, and leaves no purchase in the inventory.
		Assert.Contains("label FeedbackMessage: Purchase successful!", answer);
		Assert.Contains("label FeedbackGold: 20000", answer);
		Assert.Contains("label FeedbackGems: 1000", answer);
		Assert.Contains("analytics event inAppPurchase, inappBought, mixed_pack_50, 1", answer);
		Assert.Contains("label GoldLabel: 20100", answer);
		Assert.Equal(20100, PrefsKeysMain.getGold());
		Assert.Equal(1000, PrefsKeysMain.getGems());
		Assert.False(PrefsKeysMain.getAdsEnabled());
		Assert.Equal(20000, PlayerPrefs.GetInt("totalGoldBought"));
		Assert.Equal(1000, PlayerPrefs.GetInt("totalGemsBought"));
		Assert.Empty(AndroidInAppPurchaseManager.instance.inventory.purchases);
	}

	[Fact]
	public void guiTestSceneShowsTheSevenInAppFlagsAndAsksForAnInterstitialOnlyAfterFiveSeconds()
	{
		Play play = new Play("GUI test");
		// After 1.1 seconds the GUI test scene shows all seven in-app flags as false.
		string flags = play.run("wait 1.1");
		for (int i = 1; i <= 7; i++)
			Assert.Contains("label InApp" + i + ": FALSE", flags);
		// Ad requests up to 4.8 seconds after that print neither a missing button nor a missing
		// interstitial. Only 0.3 seconds later does a request report no interstitial.
		string first = play.run("gui show ad", "wait 4.8", "gui show ad");
		Assert.DoesNotContain("no button", first);
		Assert.DoesNotContain("ad: no interstitial to show", first);
		Assert.Contains("ad: no interstitial to show", play.run("wait 0.3", "gui show ad"));
	}

	[Fact]
	public void withNoAdAvailableTheLoadingScreenIsReleasedAndInitRestartsTheWait()
	{
		Play play = new Play("Loading");
		GameObject panel = GameObject.Find("LoadingPanel");
		AdvancedAds ads = AdvancedAds.Instance;
		// The loading panel starts hidden, and showAd with no ad hides it again at once.
		Assert.False(panel.activeSelf);
		panel.SetActive(true);
		ads.showAd();
		Assert.False(panel.activeSelf);

		// After 5.1 seconds a request also prints that no interstitial is available. Init restarts
		// the wait, so an immediate request prints nothing.
		play.run("wait 5.1");
		panel.SetActive(true);
		ads.showAd();
		Assert.Contains("ad: no interstitial to show", play.run());
		Assert.False(panel.activeSelf);
		ads.Init();
		ads.showAd();
		Assert.DoesNotContain("ad: no interstitial to show", play.run());
	}

	[Fact]
	public void replaysRecordWithTheLevelPauseWithItAndPlayTheLastRecording()
	{
		Play play = level();
		// Recording starts with the level. Pausing after 30 seconds pauses it and shows a frame
		// whose thumbnail is the controller's own texture.
		Assert.Contains("replay recording started", play.all);
		string paused = play.run("wait 30", "tap GuiBindings pausePressed", "wait 0.1");
		Assert.Contains("replay recording paused", paused);
		Assert.Contains("panel ReplayFrame shown", paused);
		Texture thumbnail = GameObject.Find("ReplayFrame").GetComponent<EPFrame>().thumbnail.mainTexture;
		Assert.NotNull(thumbnail);
		Assert.Same(EveryplayController.Instance.getThumbnail(), thumbnail);
		Assert.Contains("replay recording resumed", play.run("tap GuiBindings resumePressed", "wait 0.1"));

		// Choosing replay from the pause menu stops recording and plays the last recording.
		string replay = play.run("tap GuiBindings pausePressed", "tap GuiBindings everyplayPressed");
		Assert.Contains("replay recording stopped\nreplay plays the last recording", replay.Replace("\r", ""));

		// With replays turned off, nothing records and the pause shows no frame.
		play = level(() => PrefsKeysMain.setReplaysOn(false));
		Assert.DoesNotContain("replay recording started", play.all);
		Assert.DoesNotContain("panel ReplayFrame shown", play.run("tap GuiBindings pausePressed", "wait 0.1"));
	}

	[Fact]
	public void recordingRestartsOnlyAfterTheStopAndIsRemovedWithoutPlaying()
	{
		Play play = level();
		EveryplayController replays = EveryplayController.Instance;
		// restartRecording prints a stop before the new start.
		replays.restartRecording();
		Assert.EndsWith("replay recording stopped\nreplay recording started\n", play.run().Replace("\r", ""));
		// Pausing and then removing leaves nothing recording, finished or paused, so there is
		// nothing to play. Resuming records again.
		replays.pauseRecording();
		replays.removeRecording();
		Assert.False(replays.getRecording());
		Assert.False(replays.getRecordingFinished());
		Assert.False(Everyplay.IsPaused());
		replays.tryToPlayLastRecording();
		Assert.DoesNotContain("replay plays", play.run());
		replays.resumeRecording();
		Assert.True(replays.getRecording());

		// With the user switch off, a start attempt fails and the replays preference is saved as
		// off.
		replays.setUserEnabled(false);
		replays.stopRecording();
		Assert.False(replays.tryToStartRecording());
		Assert.False(PrefsKeysMain.getReplaysOn());
	}

	[Fact]
	public void sharingEndsInTheAuthorizationFailedPopupAndTheScreenshotReadsBack()
	{
		Play play = new Play();
		play.run("wait 2");
		// From the main menu, sharing opens the site's URL. From customization, it ends in an
		// authorization failure.
		Assert.Contains("open url https://www.facebook.com/", play.run("tap MainMenuController shareFacebook"));
		play.run("tap MainMenuController goToCatCustomization", "wait 0.2");
		Assert.Contains("label SocialInfoLabel: Authorization failed.", play.run("tap CharacterCustomization facebookShare"));

		play = level();
		// In a level the share fails the same way. It still writes the screenshot into the prefs
		// folder, where it can be read back.
		Assert.Contains("label SocialText: Authorization failed.", play.run("tap GuiBindings TWPressed"));
		Assert.True(File.Exists(Path.Combine(play.dataPath, ScreenShotController.screenshot_name)));
		Assert.NotNull(ScreenShotController.Instance.getRecentScreenShot());
	}

	[Fact]
	public void analyticsHitsForScoresRecordsAndPurchases()
	{
		Play play = level();
		// A time challenge ended with 400 points reports both a score and a high score for
		// House_0_0 with Ginger.
		play.run("tap GameflowController startTimeChallengeCount", "wait 3.1", "tap PointController addPoints 400");
		string ended = play.run("tap GameflowController endTimeChallenge");
		Assert.Contains("analytics event score, House_0_0, Ginger, 400", ended);
		Assert.Contains("analytics event highScore, House_0_0, timeChallengeRecord, 400", ended);

		play = new Play();
		play.run("wait 2");
		// With 500 gold, two steps forward among hats and a buy report buyItem for the top hat at
		// index 1.
		PrefsKeysMain.setGold(500);
		play.run("tap MainMenuController goToCatCustomization", "wait 0.2", "tap CharacterCustomization radioButtonChooseHat");
		string bought = play.run("tap CharacterCustomization changeItemNext", "tap CharacterCustomization changeItemNext", "tap CharacterCustomization buyCurrentItem");
		Assert.Contains("analytics event buyItem, hat, Top hat, 1", bought);
	}

	[Fact]
	public void scoresAboveTheCapAreNotReported()
	{
		new Play();
		int hits = GoogleAnalytics.Client.hits.Count;
		// At 50001, over the 50000 cap, no hit is sent even with the record flag, while 50000 is
		// sent.
		AnalyticsController.reportScore("House", 50001, "Ginger", true);
		Assert.Equal(hits, GoogleAnalytics.Client.hits.Count);
		AnalyticsController.reportScore("House", 50000, "Ginger", false);
		Assert.Equal("event score, House, Ginger, 50000", GoogleAnalytics.Client.hits[hits]);
		// With maxScoreValue at 0, a 90000 record is still sent as a highScore hit. finally puts
		// the 50000 cap back.
		AnalyticsController.maxScoreValue = 0;
		try
		{
			AnalyticsController.reportScore("House", 90000, "Ginger", true);
		}
		finally
		{
			AnalyticsController.maxScoreValue = 50000;
		}
		Assert.Equal("event highScore, House, timeChallengeRecord, 90000", GoogleAnalytics.Client.hits[hits + 1]);
	}

	[Fact]
	public void aKnownSystemLanguageIsChosenAtStartAndChangesTheFontOthersKeepEnglish()
	{
		// The machine culture and the language are restored in finally. A Russian culture picks
		// the Russian text, the Arial font and width 80.
		CultureInfo machine = CultureInfo.CurrentUICulture;
		try
		{
			CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
			Play play = new Play();
			Assert.Contains("label FreeVersion: Купить полную версию\nlabel FreeVersion font: Arial.ttf", play.run("wait 2").Replace("\r", ""));
			Assert.Equal(80, GameObject.Find("FreeVersion").GetComponent<UILabel>().width);

			// With the language reset to English first, a French culture keeps the English text
			// and sets no true-type font.
			Localization.language = "English";
			CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
			play = new Play();
			Assert.Contains("label FreeVersion: Buy the full version", play.run("wait 2"));
			Assert.Null(GameObject.Find("FreeVersion").GetComponent<UILabel>().trueTypeFont);
		}
		finally
		{
			CultureInfo.CurrentUICulture = machine;
			Localization.language = "English";
		}
	}
}
