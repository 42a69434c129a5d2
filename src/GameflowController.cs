/*
 * Drives one gameplay scene from load to exit. Start sets up state and schedules a delayed
 * initialization, which leads to actualGameStart. From there the player either walks freely or
 * plays a timed challenge: startTimeChallengeCount, then the Countdown coroutine, then
 * startTimeChallenge, then countTime each second until endTimeChallenge shows the results. Pausing
 * and resuming go through pauseTime, resumeGame and actualGameResume, which must stay consistent
 * with the GameState flags pausedGame, timeChallengeStarting and timeChallengeFinished. Several
 * steps are reached through Invoke or method-name strings, and leaving the scene goes through
 * openLevel or actualExitToMenu, which restore Time.timeScale to 1 first.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

/// <summary>
/// Implements SocialControllerInterface, and Start registers this instance as the receiver, so
/// authorizationFailed, postSuccess, postCanceled and postFailed act as its callbacks. Its members
/// share names with the non-virtual base members and hide them.
/// </summary>
public class GameflowController : GameflowControllersBase, SocialControllerInterface {

	/// <summary>
	/// Seconds left in the running challenge. It holds whole numbers only, because it starts at
	/// TIME_CHALLENGE_DURATION and countTime subtracts 1 per tick.
	/// </summary>
	private float currentTime;
    /// <summary>
    /// Remaining countdown steps before the challenge starts; the Countdown coroutine decrements
    /// it.
    /// </summary>
    private int currentCountdown;

    public ObjectInitializer initializer;
    public MovementController moveController;
	public GameObject playerObject;
    public NPCController npcController;
    public GameGUIController guiController;
    public InteractionController interController;
    public TimeChallengeActivator timeChallengeActivator;
    public DoorController doorController;
    public GameplayResources resourcesController;
	private float startTime;
	public MusicPlayer musicPlayer;
    /// <summary>
    /// Set when endTimeChallenge queues the rate prompt. The next resumeGame clears it and records
    /// the prompt as shown.
    /// </summary>
    private bool ratemeAvailable;
    /// <summary>
    /// Read once in Start. While it is true and a tutorial exists, actualGameStart hands control to
    /// the tutorial instead of starting play.
    /// </summary>
    private bool isFirstLaunch;


    
    /// <summary>
    /// Default texts, replaced by localized strings in Start before any of them is shown.
    /// </summary>
    private string TIME_CHALLENGE_START_STRING = "GO!";
    private string TIME_CHALLENGE_POPUP_TEXT = " Score as many points as possible in 2 minutes";
    private string TIME_CHALLENGE_POPUP_TEXT_SHORT = "Start Time Challenge?";
    /// <summary>
    /// Challenge length in seconds; 120 appears on the timer as 02:00.
    /// </summary>
    private static float TIME_CHALLENGE_DURATION = 120;
    /// <summary>
    /// Number of countdown steps shown before the challenge starts: 3, 2, 1.
    /// </summary>
    private static int TIME_CHALLENGE_COUNTDOWN_CNT = 3;
    private float timeToInitializeGame = 1.0f;
    private float timeToStartGameForCoroutine = 1.0f;


    private void Start()
    {
        // Restores scaled time and audio before any Invoke below is scheduled, because Invoke
        // delays count scaled time.
        Time.timeScale = 1.0f;
        ratemeAvailable = false;
        AudioListener.volume = 1;
        AudioListener.pause = false;
        timeToInitializeGame = 1;

        isFirstLaunch = PrefsKeysMain.getFirstLaunch();
        if(isFirstLaunch && TutorialSingleton.Instance != null)
        {
            TutorialSingleton.Instance.setGameFlowController(this);
        }

        LevelStatsManager.Instance.startLevelStats();
       
        TIME_CHALLENGE_START_STRING = Localization.Get("go");
        TIME_CHALLENGE_POPUP_TEXT = Localization.Get("time challenge description");
        TIME_CHALLENGE_POPUP_TEXT_SHORT = Localization.Get("start time challenge");
		
		// Whether this scene opens straight into a challenge comes from prefs; actualGameStart
		// later reads GameState.timeChallenge to begin the countdown.
		GameState.Instance.StartState(PrefsKeys.getTimeChallengeActiv());
        
		initializer.initializeScene(this);

        timeToStartGameForCoroutine = 1;
        timeToInitializeGame = 1;
		// Schedules actualSceneInitialized after a delay taken from the quality settings, and the
		// start sequence continues from there.
		invokeInitializationSaved(QualityController.Instance.getTimeToLaunchGame());

        moveController.endMove(Vector2.zero);
		GameplayResources.Instance.LoadFromPrefs();
        guiController.setResources(GameplayResources.Instance.Gold, GameplayResources.Instance.Gems);

        // The challenge trigger is offered only when the scene did not open in challenge mode;
        // otherwise it stays off until reactivateTC.
        if (timeChallengeActivator != null)
        {
            if (GameState.Instance.timeChallenge == false)
            {
                timeChallengeActivator.activate(this);
            }
            else
            {
                timeChallengeActivator.desactivate();
            }

        }


        guiController.hideHud();
        EveryplayController.Instance.setReplayer(guiController.replayer);

        SocialControllerPro.Instance.setReceiver(this);

    }

    /// <summary>
    /// Passes the spawned player to the controllers that need it. The movement controller is
    /// required; the interaction and NPC controllers are optional.
    /// </summary>
    public void setPlayerObject(GameObject go)
    {
        playerObject = go;
        moveController.setPlayerObject(playerObject);
        if (interController != null)
        {
            interController.setPlayer(playerObject);
        }
        if (npcController != null)
        {
            npcController.setPlayerObject(playerObject.transform);
        }
    }

    /// <summary>
    /// InvokeRepeating runs on scaled time, so the near-zero timeScale used for pausing also stalls
    /// the timer. endTimeChallenge cancels it by the same name.
    /// </summary>
    public void startTimer()
    {
        InvokeRepeating("countTime",1f,1f);
    }

    /// <summary>
    /// Called by name once per second. Below 10 seconds the timer is red on odd seconds and on
    /// every second under 4, so 9 is red, 8 white, 7 red, 4 white, then 3, 2 and 1 red. The clock
    /// sound plays at 3, 2 and 1; at 0 the end sound plays and the challenge ends.
    /// </summary>
    private void countTime()
    {

        currentTime--;
        if (currentTime < 10)
        {
            guiController.updateTimer(formatTime(currentTime), currentTime % 2 == 1 || currentTime < 4 ? Color.red : Color.white);
            if (currentTime <= 3 && currentTime > 0)
            {
                SoundManager.PlaySFX("clock_loop");
            }
        }
        else
        {
            guiController.updateTimer(formatTime(currentTime), Color.white);
        }

        if (currentTime <= 0)
        {
            SoundManager.PlaySFX("gentle_end");
            TimeOver();
        }


    }

    /// <summary>
    /// Splits seconds into mm:ss with two-digit parts. For example, 125 gives minutes 2 and
    /// remainder 5, so "02:05"; any fraction is truncated.
    /// </summary>
    private static string formatTime(float time)
    {
        
        int minutes = (int)time / 60;
        time %= 60;
        int secounds = (int)time;
        string formatedTime = minutes.ToString("00") + ":" + secounds.ToString("00");

        return formatedTime;
    }

    public void TimeOver()
    {

        endTimeChallenge();
    }

    /// <summary>
    /// Closes a finished challenge: stops the timer, saves and reads the result, pays rewards,
    /// freezes the game behind the record screen and queues optional prompts.
    /// </summary>
    public void endTimeChallenge()
    {
        CancelInvoke("countTime");
        TimeChallengeData data = PointController.Instance.saveAndGetTimeChallengeFinishedData();
        List<RewardData> rewarsFromCasettes = Levels.Instance.getRewardsFromScore(Levels.Instance.getActiveLevelData().levelPrefs.record, data.score, Levels.Instance.getActiveLevel());


        // Falls back to "unknown" when the selected index is outside the character list, so
        // analytics always gets a name.
        int cat = PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Cat, 0);
        string catName = "unknown";
        if (cat >= 0 && cat <MainCharacters.Instance.characters.Count)
        {
            catName = MainCharacters.Instance.characters[cat].displayName;

        }

        AnalyticsController.reportScore(Levels.Instance.getActiveLevel().makeString(), data.score, catName, false);
        // A record is reported a second time with the record flag set. The new record and stars
        // are then written both to the in-memory level prefs and to saved prefs.
        if (data.recordAchieved == true)
        {
            AnalyticsController.reportScore(Levels.Instance.getActiveLevel().makeString(), data.score, catName, true);
            Levels.Instance.getActiveLevelData().levelPrefs.record = data.score;
            PrefsKeys.setLevelKeyInt(Levels.Instance.getActiveLevel(), PrefsKeys.LevelKey.Record, data.score);
            Levels.Instance.getActiveLevelData().levelPrefs.stars = data.starsReceived;
            PrefsKeys.setLevelKeyInt(Levels.Instance.getActiveLevel(), PrefsKeys.LevelKey.Stars, data.starsReceived);
        }

        // Gems from all three star tiers are summed; for example, tiers paying 1, 2 and 0 add 3
        // gems.
        resourcesController.addGems(data.gemsReceived1Star + data.gemsReceived2Star + data.gemsReceived3Star, false);
        resourcesController.addGold(data.goldReceivedForStars);

        Levels.Instance.getActiveLevelData().levelPrefs.timeChallengesFinished++;
        PrefsKeys.setLevelKeyInt(Levels.Instance.getActiveLevel(), PrefsKeys.LevelKey.TotalTimeChallengeFinished, Levels.Instance.getActiveLevelData().levelPrefs.timeChallengesFinished);
        LevelStatsManager.Instance.stopCountingTimeAndSave();
        

        GameState.Instance.timeChallenge = false;
		GameState.Instance.timeChallengeFinished = true;
		guiController.hideHud();
		// Freezes scaled time and marks the game paused. pauseTime refuses while
		// timeChallengeFinished is set, so resumeGame is the way out of this screen.
		Time.timeScale = 0.0000001f;
		GameState.Instance.pausedGame = true;
        SocialRewardController.socialRewardData rewardData = SocialRewardController.getReward();

        // With a social reward available, the record screen is told which reward a post would
        // earn; otherwise the social fields are passed as off and 0.
        if (rewardData != null)
        {
            guiController.setRecordData(
                data.score,
                Levels.Instance.getActiveLevelData().pointsOneStar,
                Levels.Instance.getActiveLevelData().pointsTwoStar,
                Levels.Instance.getActiveLevelData().pointsThreeStar,
                data.goldReceivedForStars,
                data.gemsReceived1Star,
                data.gemsReceived2Star,
                data.gemsReceived3Star,
                data.previousRecord,
                data.previousStarsReceived,
                data.recordAchieved,
                true,
                rewardData.RewardInGold,
                rewardData.RewardValue);
        }
        else
        {
            guiController.setRecordData(
                data.score,
                Levels.Instance.getActiveLevelData().pointsOneStar,
                Levels.Instance.getActiveLevelData().pointsTwoStar,
                Levels.Instance.getActiveLevelData().pointsThreeStar,
                data.goldReceivedForStars,
                data.gemsReceived1Star,
                data.gemsReceived2Star,
                data.gemsReceived3Star,
                data.previousRecord,
                data.previousStarsReceived,
                data.recordAchieved,
                false,
                false,
                0);

        }

        // Attaches the level name and score to the recording when one is running or has finished.
        if (EveryplayController.Instance.getRecording() || EveryplayController.Instance.getRecordingFinished())
        {
            Everyplay.SetMetadata("level", Levels.Instance.getActiveLevelData().displayName);
            Everyplay.SetMetadata("score", data.score);
        }

        GeneralStatsCounter.Instance.addTimeChallengesFinished(1);
        GeneralStatsCounter.Instance.addTotalPointsTimeChallenge(data.score);

        guiController.showRecord(true);

        // The rate prompt goes through showInfoPopup, whose pauseTime call returns false here, so
        // the prompt is only queued. resumeGame later displays it through showPopupInQueue.
        if (RaterController.shouldAskForRater(data.recordAchieved, data.starsReceived))
        {
            showInfoPopup(PopupInfo.infoPopupCloseType.YesNo, string.Empty, PopupInfo.infoPopupPictureType.RateOurGame
                , 2, false, PopupCallbackManager.ratemeYesClicked);
            ratemeAvailable = true;
        }
        else
        {
            ratemeAvailable = false;
        }

        TimeToUpgradeController.checkConditions(resourcesController.Gold);

        // Cassette rewards are added last, after star gems and gold.
        if (rewarsFromCasettes != null && rewarsFromCasettes.Count > 0)
        {
            foreach (RewardData reward in rewarsFromCasettes)
            {
                resourcesController.addReward(reward);
            }
            
        }
    }

    public void togglePause()
    {
        if (GameState.Instance.pausedGame)
        {
            resumeGame();
        }
        else
        {
            pauseGame();
        }
    }

    public void pauseGame()
    {
        if (pauseTime())
        {
            hideHud();
            guiController.showPausePopup(true);
        }
            
    }

    /// <summary>
    /// Freezes scaled time, pauses recording and saves play-time stats. It returns false and does
    /// nothing during the countdown or on the results screen, and callers show their pause UI only
    /// on true.
    /// </summary>
    private bool pauseTime()
	{

		if (GameState.Instance.timeChallengeStarting || GameState.Instance.timeChallengeFinished)
		{
			return false;
		}
		TimeToUpgradeController.checkConditions(0);
        Time.timeScale = 0.0000001f;
        GameState.Instance.pausedGame = true;
        if (EveryplayController.Instance.getRecording() || EveryplayController.Instance.getRecordingFinished())
        {
            Everyplay.SetMetadata("level", Levels.Instance.getActiveLevelData().displayName);
            Everyplay.SetMetadata("score", PointController.Instance.Points);
        }
        EveryplayController.Instance.pauseRecording();
        LevelStatsManager.Instance.stopCountingTimeAndSave();
        return true;
	}
    private void hideHud()
    {
        guiController.hideHud();
        guiController.showDoorInteractionButton(false);
    }
    /// <summary>
    /// Handles a resume request in priority order. It is ignored during the countdown; otherwise it
    /// closes the topmost overlay, and play actually resumes only when no overlay is open or when
    /// the shop is closed.
    /// </summary>
    public void resumeGame()
	{
		if (GameState.Instance.timeChallengeStarting)
		{
			return;
		}

        if (ratemeAvailable)
        {
            ratemeAvailable = false;
            RaterController.saveRaterDisplayed();
        }

        guiController.replayer.stopStopCoroutine();
		guiController.replayer.stopShowFrameCoroutine();
		guiController.replayer.hideReplayer();
        EveryplayController.Instance.resumeRecording();


        // Closing the social popup leaves the game paused.
        if (guiController.isSocialPopupVisible())
        {
            guiController.hideSocialPopup();
        }else if (guiController.isShopVissible())
        {
            
            guiController.showInappPanel(false);
            actualGameResume();
		}
		else if (guiController.showPopupInQueue())
		{
			
			// Reached when showPopupInQueue put a queued popup on screen, so the game stays
			// paused. If that popup replaced the results screen, the record is dismissed and the
			// trigger returns 3 scaled seconds later, which only elapse once play resumes.
			if (GameState.Instance.timeChallengeFinished)
			{
				GameState.Instance.timeChallengeFinished = false;
                guiController.showRecord(false);
                guiController.hideDoorInteractionPopup();
                reactivateTimeChallengeActivator(3);
			}
			else
			{
                guiController.showPausePopup(false);
			}
		}
		else if (guiController.isSocialPopupVisible())
		{
			guiController.hideSocialPopup();			
		}
        else
        {
            
            actualGameResume();
        }

	}

    /// <summary>
    /// Undoes pauseTime: restores audio, scaled time, HUD and stat counting, then dismisses
    /// whichever overlay caused the pause.
    /// </summary>
    private void actualGameResume()
    {
        guiController.replayer.stopStopCoroutine();
        guiController.replayer.stopShowFrameCoroutine();
        guiController.replayer.hideReplayer();
        EveryplayController.Instance.resumeRecording();
        AudioListener.volume = 1;
        AudioListener.pause = false;
        Time.timeScale = 1;
        // Movement controls appear only outside a cinematic, and the timer appears only during a
        // challenge.
        guiController.showHud(!GameState.Instance.cinematicAcive, GameState.Instance.timeChallenge, interController.InteractionButtonVisible, true);
        GameState.Instance.pausedGame = false;
        LevelStatsManager.Instance.startCountingTime();
        guiController.hideDoorInteractionPopup();
        if (GameState.Instance.timeChallengeFinished)
        {
            GameState.Instance.timeChallengeFinished = false;
            guiController.showRecord(false);
            reactivateTimeChallengeActivator(3);
        }
        else
        {
            guiController.showPausePopup(false);
        }
        // Runs the upgrade check with current gold. If it fires, the game is frozen again right
        // after resuming so the upgrade popup can show.
        TimeToUpgradeController.checkConditions(GameplayResources.Instance.Gold);
        if (TimeToUpgradeController.shouldAppear())
        {
            pauseTime();
            hideHud();
            guiController.showUpgradeCharacterPopup();
        }
    }

    /// <summary>
    /// Invoke counts scaled time, so the delay matches the given seconds only while timeScale is 1,
    /// as Start ensures.
    /// </summary>
    public void invokeInitializationSaved(float timeToInitialize)
	{
        timeToInitializeGame = timeToInitialize;
		startTime = Time.realtimeSinceStartup;
		Invoke("actualSceneInitialized", timeToInitialize);
    }

    public void invokeGameStart(float timeToStartGame)
	{
        timeToStartGameForCoroutine = timeToStartGame;
        Invoke("actualGameStart", timeToStartGameForCoroutine);
	}

	/// <summary>
	/// On a first launch with a tutorial present, the game stays frozen and the tutorial takes
	/// over. Otherwise the first-launch flag is cleared and play starts with a reset timer, zero
	/// points and a recording attempt.
	/// </summary>
	public void actualGameStart()
	{
        
        if (isFirstLaunch && TutorialSingleton.Instance != null)
        {
            Time.timeScale = 0.0000001f;
            TutorialSingleton.Instance.nextState();
        }
        else
        {
			Time.timeScale = 1;
			PrefsKeysMain.setFirstLaunch(false);
			MoveState.Instance.currentMoveState = MoveState.moveState.Walk;
			currentTime = TIME_CHALLENGE_DURATION;
			guiController.updateTimer(formatTime(currentTime), Color.white);
			guiController.showHud(true, GameState.Instance.timeChallenge, false, true);
			guiController.updatePoints(0);
			LevelStatsManager.Instance.startCountingTime();
            EveryplayController.Instance.tryToStartRecordingWithRandomThumbnail(5, 25, 60);
			// A scene opened in challenge mode goes straight into the countdown.
			if (GameState.Instance.timeChallenge && timeChallengeActivator != null)
			{
				startTimeChallengeCount();
			}
		}
	}

	/// <summary>
	/// Runs once after the loading delay. It starts music if the volume is above 0, removes the
	/// loading screen and marks the scene initialized with a cinematic active. A pending
	/// interaction of start type then takes over; otherwise the game starts 2 seconds later.
	/// </summary>
	private void actualSceneInitialized()
	{
		if (PrefsKeysMain.getMusicVolume(0.0f) > 0 && musicPlayer != null)
		{
			musicPlayer.playMusic();
		}
		guiController.hideMainLoading();

		MoveState.Instance.currentMoveState = MoveState.moveState.Walk;
		GameState.Instance.initializedScene = true;
		GameState.Instance.cinematicAcive = true;
		if (interController.activeInteraction != null && interController.activeInteraction.type == InteractionController.InteractionType.start)
		{
			interController.startActiveInteraction();
		}
		else
		{
			invokeGameStart(2.0f);
		}
		MoveState.Instance.isMoving = true;

	}

    /// <summary>
    /// If no challenge has ever started (the stored count defaults to 0), the game freezes and
    /// shows the full explanation popup; afterwards only a short tip appears. Both routes send the
    /// confirmation to startTimeChallenge with this controller.
    /// </summary>
    public void timeChallengeActivatorEntered()
    {
        if (PrefsKeys.getTimeChallengesStarted(0) == 0)
        {
            Time.timeScale = 0.0000001f;
            GameState.Instance.pausedGame = true;
            guiController.hideHud();

            guiController.setInfoData(PopupInfo.infoPopupCloseType.Ok, TIME_CHALLENGE_POPUP_TEXT, PopupInfo.infoPopupPictureType.FirstTimeChallenge
                , 5, false, PopupCallbackManager.startTimeChallenge, this);

            guiController.showInfoPopup(true);
        }
        else
        {
            guiController.showTip(true, false, TIME_CHALLENGE_POPUP_TEXT_SHORT, 0, PopupCallbackManager.startTimeChallenge, this);
        }
    }

    public void timeChallengeActivatorLeft()
    {
        guiController.hideTip();
    }

    /// <summary>
    /// Freezes the game, sets the starting flag so pause and resume are ignored, and switches the
    /// trigger off; the Countdown coroutine then starts the challenge. With a negative count the
    /// challenge would start immediately.
    /// </summary>
    public void startTimeChallengeCount()
    {
        if (LoadingController.Instance != null)
        {
            LoadingController.Instance.hideLoadingForce();
        }
        EveryplayController.Instance.restartRecording();
        GeneralStatsCounter.Instance.addTimeChallengesStarted(1);
        currentCountdown =  TIME_CHALLENGE_COUNTDOWN_CNT ;
        Time.timeScale = 0.0000001f;
        GameState.Instance.pausedGame = true;
        GameState.Instance.timeChallengeStarting = true;
        timeChallengeActivator.desactivate();
        if (currentCountdown >= 0)
        {
            StartCoroutine(Countdown());
        } else
        {
            startTimeChallenge();
        }
    }
	/// <summary>
	/// The delay runs on scaled time, so it does not elapse while the game is frozen.
	/// </summary>
	public void reactivateTimeChallengeActivator(float timeToActivate)
	{
		Invoke("reactivateTC", timeToActivate);
	}

	public void reactivateTC()
	{
		timeChallengeActivator.activate(this);
	}

    /// <summary>
    /// Shows the start text, unfreezes the game, clears the starting flag and starts a fresh timer.
    /// The per-level started count is then saved, and PointController begins collecting challenge
    /// data.
    /// </summary>
    public void startTimeChallenge()
    {
        guiController.showCountDown(TIME_CHALLENGE_START_STRING);
        guiController.hideBigLabel();
        Time.timeScale = 1;
        GameState.Instance.pausedGame = false;
        GameState.Instance.timeChallenge = true;
        GameState.Instance.timeChallengeStarting = false;
        currentTime = TIME_CHALLENGE_DURATION;
        guiController.updateTimer(formatTime(currentTime), Color.white);
        startTimer();
        guiController.showHud(true, true, interController.InteractionButtonVisible, true);
        Levels.Instance.getActiveLevelData().levelPrefs.timeChallengesStarted++;
        PrefsKeys.setLevelKeyInt(Levels.Instance.getActiveLevel(), PrefsKeys.LevelKey.TotalTimeChallengeStarted, Levels.Instance.getActiveLevelData().levelPrefs.timeChallengesStarted);
        PointController.Instance.createActiveTimeChallengeData(); 


    }

	/// <summary>
	/// Waits on realtimeSinceStartup because scaled time is nearly stopped during the countdown.
	/// With 3 steps it shows 3, 2 and 1 one real second apart, each with a beep. After the third
	/// wait it plays the end beep, starts the challenge and clears the label one second later; each
	/// step starts a new coroutine.
	/// </summary>
	IEnumerator Countdown()
	{
		guiController.showCountDown(currentCountdown.ToString());
        SoundManager.PlaySFX("beep_one", false, 0f, 0.25f);
		
        float pauseEndTime = Time.realtimeSinceStartup + 1;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
            yield return 0;
		}
		currentCountdown--;
		if (currentCountdown <= 0)
		{
            SoundManager.PlaySFX("beep_end", false, 0f, 0.15f);
			startTimeChallenge();
			Invoke("sendEmptyStringsAfterCountdown", 1);
		}
		else
		{
			StartCoroutine(Countdown());
		}
	}

	/// <summary>
	/// Called by name from Countdown to blank the label after the start text.
	/// </summary>
	private void sendEmptyStringsAfterCountdown()
	{
		guiController.showCountDown(string.Empty);
	}

    public void toggleInteraction()
    {
        if (interController.InteractionActive)
        {
            interController.stopActiveInteraction();
        }
        else
        {
            interController.startActiveInteraction();
        }
    }

    /// <summary>
    /// Always stores the popup data, but displays it at once only when pauseTime succeeds and the
    /// queue shows a popup. Otherwise the data waits for the next showPopupInQueue call in
    /// resumeGame.
    /// </summary>
    public void showInfoPopup(PopupInfo.infoPopupCloseType closeType, string text, PopupInfo.infoPopupPictureType picture, int priority = 50, bool titleOnly = false, PopupCallbackManager.popupCallbackMethod callbackMethod = null, params object[] args)
    {
        guiController.setInfoData(closeType, text, picture, priority, titleOnly, callbackMethod, args);

        if (pauseTime())
        {
            if (guiController.showPopupInQueue())
            {
                hideHud(); // wyswietlamy popup
            }
        }

       
    }

    /// <summary>
    /// When paused during a challenge, the level reloads straight into a new challenge; in any
    /// other state it reloads normally.
    /// </summary>
    public void restartLevel()
    {
        if (GameState.Instance.timeChallenge && GameState.Instance.pausedGame) { // czy jestesmy podczas time challenge i czy jestemy sau pauzie
            restartTimeChallenge();
        } 
        else
        {
            openLevel(Levels.Instance.getActiveLevel(), false); // w przeciwnym wypadku odpalamy zwykly poziom
        }
    }

	public void restartTimeChallenge()
	{
		openLevel(Levels.Instance.getActiveLevel(), true);
	}

	/// <summary>
	/// Does nothing if gems are short; otherwise it deducts the cost, restores scaled time and
	/// unlocks the level.
	/// </summary>
	public void unlockLevel(int gemCost, LevelParams levelToUnlock)
	{
		
        if (resourcesController.Gems >= gemCost)
        {
            resourcesController.addGems(-gemCost);
            Time.timeScale = 1f;
            LevelUnlockController.unlockLevel(gemCost, levelToUnlock);
        }
		
	}

	/// <summary>
	/// If the required level is already unlocked, the player is offered a trip there with a
	/// challenge. Otherwise its unlock requirements are searched for an unlocked level.
	/// </summary>
	public void getTimeChallengeForThisLevel(LevelParams levelRequired)
	{
		LevelPrefs pref = Levels.Instance.getLevelPrefs(levelRequired);
		if (pref.unlocked)
		{
			guiController.hideDoorInteractionPopup();
			LevelData data = Levels.Instance.getLevelData(levelRequired);
			string levelName = string.Empty;
			if (data != null)
			{
				levelName = data.displayName;
			}
            showInfoPopup(PopupInfo.infoPopupCloseType.YesNo, Localization.Get("complete previous time challenge") + " " + levelName + ". \n" + Localization.Get("would you like to go there"), PopupInfo.infoPopupPictureType.None, 50, false,PopupCallbackManager.openLevelWithTimeChallenge, levelRequired, this);
		}
		else
		{
			findTimeChallengeForThisLevel(levelRequired, 5);
		}
	}

	/// <summary>
	/// Follows the chain of unlock requirements one level per call and offers the first unlocked
	/// level it finds. With maxRecursions 5, at most 6 levels are checked, and if none is unlocked
	/// nothing is shown. For example, if B is locked, B requires C and C is unlocked, the popup
	/// names C.
	/// </summary>
	private void findTimeChallengeForThisLevel(LevelParams levelRequired, int maxRecursions)
	{
		if (maxRecursions >= 0)
		{
			LevelUnlockRequirments unlockReqs;
			Levels.Instance.findUnlockRequirements(levelRequired, out unlockReqs);
            
			LevelPrefs pref = Levels.Instance.getLevelPrefs(unlockReqs.level);
			if (pref.unlocked == true)
			{
				guiController.hideDoorInteractionPopup();
				LevelData data = Levels.Instance.getLevelData(unlockReqs.level);
				string levelName = string.Empty;
				if (data != null)
				{
					levelName = data.displayName;
				}
                showInfoPopup(PopupInfo.infoPopupCloseType.YesNo, Localization.Get("complete previous time challenge") + " " + levelName + ". \n" + Localization.Get("would you like to go there"), PopupInfo.infoPopupPictureType.None, 50,false, PopupCallbackManager.openLevelWithTimeChallenge, unlockReqs.level, this);
				maxRecursions = 0;
			}
			else
			{
				maxRecursions--;
				findTimeChallengeForThisLevel(unlockReqs.level, maxRecursions);
			}

		}
	}

    /// <summary>
    /// For an unlocked target, the player must confirm aborting a running challenge; with no
    /// challenge running, the level opens. For a locked target, the unlock popup replaces the door
    /// button.
    /// </summary>
    public void openDoors()
    {
        if (doorController.GoToLevelData.levelPrefs.unlocked)
        {
            if (GameState.Instance.timeChallenge)
            {
                if (pauseTime())
                {
                    hideHud();
                    showInfoPopup(PopupInfo.infoPopupCloseType.YesNo, Localization.Get("time challenge abort"), PopupInfo.infoPopupPictureType.AbortTimeChallenge
                        , 100, false, PopupCallbackManager.doorAbortTimeChallenge, this);
                }
            }
            else
            {
                openDoorLevel();
            }
        }
        else
        {
            doorController.showUnlockPopup(doorController.activeDoors.levelToOpen);
            guiController.showDoorInteractionButton(false);
        }
    }

    public void openDoorLevel()
    {
        openLevel(doorController.activeDoors.levelToOpen);
    }

    /// <summary>
    /// Tears down music, recording and replayer coroutines and restores scaled time before loading,
    /// so the next scene does not inherit a frozen timeScale. autoTimeChallenge asks the next scene
    /// to start in challenge mode.
    /// </summary>
    public void openLevel(LevelParams levelToOpen, bool autoTimeChallenge = false)
    {
		stopMusic();
		finishRecording();
		guiController.replayer.stopStopCoroutine();
		guiController.replayer.stopShowFrameCoroutine();
		EveryplayController.Instance.stopRecording();
        Time.timeScale = 1f;
        Levels.Instance.loadLevel(levelToOpen, true, autoTimeChallenge);
    }
    /// <summary>
    /// Posts a screenshot with the last challenge score appended to the localized text.
    /// </summary>
    public void FBPressed()
    {
       
        SocialControllerPro.Instance.postFBScreenShot(GlobalURLs.getGameLinkWithPlatform(), Localization.Get("facebook score") + SocialControllerPro.Instance.getLastTimeChallengePoints(), Localization.Get("facebook description"),"http://game.example/cat_record.jpg", false);
    }

    public void TWPressed()
    {
       
        SocialControllerPro.Instance.postTWScreenShot(GlobalURLs.getGameLinkWithPlatform(), Localization.Get("twitter title"), Localization.Get("twitter description"));
        
    }

    public void authorizationFailed()
    {
        guiController.showSocialPopup(Localization.Get("authorization failed"), false, true, 0,true);
    }

    /// <summary>
    /// Shows the congratulation popup only when a reward was actually granted.
    /// </summary>
    public void postSuccess()
    {
        SocialRewardController.socialRewardData rewardData = SocialRewardController.grantCurrentReward();
        if (rewardData != null)
        {
            
            guiController.showSocialPopup(Localization.Get("congratulations"), false, true, rewardData.RewardValue, rewardData.RewardInGold);
            guiController.hideRewardPopup();
        }
    }

    public void postCanceled()
    {
        guiController.showSocialPopup(Localization.Get("post not send"), true, false, 0, true);
    }

    public void postFailed()
    {
        guiController.showSocialPopup(Localization.Get("post not send"), false, true, 0, true);
    }

	/// <summary>
	/// During a challenge, the abort confirmation is queued and resumeGame displays it; otherwise
	/// the scene is left at once.
	/// </summary>
	public void exitToMenu()
	{
		guiController.replayer.stopStopCoroutine();
		guiController.replayer.stopShowFrameCoroutine();
		EveryplayController.Instance.stopRecording();
        if (GameState.Instance.timeChallenge)
        {
            guiController.setInfoData(PopupInfo.infoPopupCloseType.YesNo, Localization.Get("time challenge abort"), PopupInfo.infoPopupPictureType.AbortTimeChallenge
                , 100, false, PopupCallbackManager.abortTimeChallenge, this);
            resumeGame();
        }
        else
        {
            actualExitToMenu();
        }

	}

    /// <summary>
    /// Restores scaled time before loading the menu scene; the lines after LoadLevel still run
    /// within this call.
    /// </summary>
    public void actualExitToMenu()
    {
        EveryplayController.Instance.stopRecording();
        Time.timeScale = 1;
        Application.LoadLevel(SceneManager.catCustomization);
        finishRecording();
        stopMusic();
    }

    /// <summary>
    /// Opens only when pauseTime succeeds. The connection check receives this object and the names
    /// openShopGUI and resumeGame, so renaming those methods breaks the shop flow.
    /// </summary>
    public void openShop()
	{
        if (pauseTime())
        {
            guiController.hideHud();
            InAppController.checkInternetConnectionWithInit(base.gameObject, "openShopGUI", "resumeGame", 1, "resumeGame");
        }
	}

	public void openShopGUI()
    {
        guiController.showInappPanel(true);
    }

	public void playRecording()
	{
        EveryplayController.Instance.tryToPlayLastRecording();
	}


	public void finishRecording()
	{
		EveryplayController.Instance.removeRecording();
	}


	public void stopMusic()
	{
		if(musicPlayer != null)
			musicPlayer.stopMusic();
	}

}
