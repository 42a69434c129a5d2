/*
 * Plays the house and street levels through the scripted Play driver and checks what the game
 * reports and saves: the HUD after start-up, the first-launch tutorial, movement and camera,
 * pause, time challenges and their rewards, doors to locked levels, the info-popup queue and the
 * choice of spawn point. Most tests open a level with level(), advance it with run commands such
 * as wait, tap, enter, leave and hit, and search the returned text for lines like "panel X shown",
 * "label X: text" or "scene X". Others read scene objects found by name, or the values saved
 * through PrefsKeys and PrefsKeysMain. The helpers startChallenge and challenge chain the steps
 * that open a time challenge, so their button argument must match whether the activator's
 * first-time popup or its later tip is showing.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LevelTests
{
	static readonly LevelParams house = new LevelParams(PrefsKeys.LevelType.House, 0, 0);
	static readonly LevelParams attic = new LevelParams(PrefsKeys.LevelType.House, 1, 0);

	/// <summary>
	/// A level opened after the first launch (so without the tutorial); prepare runs on the saved prefs first.
	/// </summary>
	static Play level(string scene = "House", System.Action prepare = null)
	{
		// The first-launch flag and prepare's prefs are set only after the Play exists, and
		// restart then reopens the scene so the level reads them as it starts.
		Play play = new Play(scene);
		PrefsKeysMain.setFirstLaunch(false);
		prepare?.Invoke();
		return play.restart(scene);
	}

	static Transform find(string name)
	{
		// Dereferences Find's result at once, so a missing object fails here with a null reference
		// rather than at the assertion.
		return GameObject.Find(name).transform;
	}

	static string text(string label)
	{
		return GameObject.Find(label).GetComponent<UILabel>().text;
	}

	/// <summary>
	/// Starts a time challenge from the activator's first-time popup (later its tip) and runs the countdown.
	/// </summary>
	static string startChallenge(Play play, string button = "infoOkPressed")
	{
		// The 3.1 seconds are just past the 3, 2, 1, GO! countdown, so the challenge is running
		// when this returns.
		return play.run("enter TimeChallengeActivator Player", "tap PopupController " + button, "wait 3.1");
	}

	[Fact]
	public void levelStartsWithTheSelectedCatAtItsSpawnPointAndShowsTheHudAfterInitialization()
	{
		// Selects hat 1 before the level opens; the check for Player/HatGrip/Top hat below expects
		// that hat to be attached to the cat's hat grip.
		Play play = level(prepare: () => PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Hat, 1));
		// The HUD appears between 3 and 4.5 seconds after opening: no jump button after 3 seconds,
		// the button shown 1.5 seconds later.
		Assert.DoesNotContain("panel JumpButton shown", play.run("wait 3"));
		Assert.Contains("panel JumpButton shown", play.run("wait 1.5"));
		Assert.Equal(find("DefaultSpawnPoint").position, find("Player").position);
		Assert.NotNull(GameObject.Find("Player/HatGrip/Top hat"));
		// level() cleared the first-launch flag, so no tutorial object is created.
		Assert.Null(GameObject.Find("TutorialSingleton"));

		// Entering the house from the street's door lands the cat at SpawnFromStreet; restarting
		// the time challenge from the pause menu instead puts it at TimeChallengeSpawnPoint, with
		// the countdown at 3 within 8 seconds.
		play = level("Street");
		Assert.Contains("scene House", play.run("wait 5", "enter DoorHouse Player", "tap GuiBindings doorsPressed", "wait 3.1"));
		Assert.Equal(find("SpawnFromStreet").position, find("Player").position);
		Assert.Contains("label CounterLabel: 3", play.run("tap GuiBindings pausePressed", "tap GuiBindings restartTimeChallengePressed", "wait 8"));
		Assert.Equal(find("TimeChallengeSpawnPoint").position, find("Player").position);
	}

	[Fact]
	public void firstLaunchRunsTheTutorialStepsByTapOrTimeoutThenStartsTheGame()
	{
		// Built without level(), so the first-launch flag is still set and the tutorial runs.
		Play play = new Play("House");
		string shown = play.run("wait 4.5");
		Assert.Contains("label TutorialText: Move around with the joystick.", shown);
		Assert.DoesNotContain("panel JumpButton shown", shown);
		// Each tutorial step moves on either when nextState is tapped or after 5 seconds of
		// waiting, as the alternating taps and waits check.
		Assert.Contains("label TutorialText: Press the jump button", play.run("tap TutorialSingleton nextState"));
		Assert.Contains("label TutorialText: Press the scratch button", play.run("wait 5"));
		Assert.Contains("label TutorialText: Press the interaction button", play.run("tap TutorialSingleton nextState"));
		Assert.Contains("label TutorialText: Start a time challenge", play.run("wait 5"));
		// The flag stays set while the tutorial runs and is cleared only when it finishes within
		// the next 15 seconds, after which the tutorial object is gone and the HUD shows.
		Assert.True(PrefsKeysMain.getFirstLaunch());
		shown = play.run("wait 15");
		Assert.Contains("sprite BlackBackground hidden", shown);
		Assert.Contains("panel PauseButton shown", shown);
		Assert.False(PrefsKeysMain.getFirstLaunch());
		Assert.Null(GameObject.Find("TutorialSingleton"));
	}

	[Fact]
	public void movingJumpingAttackingAndTurningTheCamera()
	{
		Play play = level();
		// Holding move 0,1 for one second moves the cat 1.9 to 2.1 units along z, about 2 units
		// per second.
		Assert.Contains("animation Player: walk", play.run("wait 5", "tap InputController move 0,1", "wait 1", "tap InputController endMove 0,0", "wait 1"));
		Vector3 moved = find("Player").position - find("DefaultSpawnPoint").position;
		Assert.InRange(moved.z, 1.9f, 2.1f);
		Rigidbody body = GameObject.Find("Player").rigidbody;
		// A jump sets the vertical velocity to 4; after a hit on Floor (a landing) the next jump
		// sets it to 4 again.
		play.run("tap GuiBindings jumpPressed");
		Assert.Equal(4f, body.velocity.y);
		play.run("hit Player Floor 0", "tap GuiBindings jumpPressed");
		Assert.Equal(4f, body.velocity.y);
		// With double jump turned off and the velocity zeroed, a jump after landing still gives 4,
		// so landing alone re-allows a jump.
		GameObject.Find("GuiBindings").GetComponent<GuiBindings>().doubleJumpEnabled = false;
		body.velocity = Vector3.zero;
		play.run("hit Player Floor 0", "tap GuiBindings jumpPressed");
		Assert.Equal(4f, body.velocity.y);

		UISprite coolDown = GameObject.Find("AttackCoolDown").GetComponent<UISprite>();
		// The second tap, 0.5 seconds into the cooldown, does not restart it: the fill reads 0.45
		// to 0.55, and is full 0.6 seconds later, so the cooldown lasts about one second.
		play.run("tap GuiBindings hitPressed", "wait 0.5", "tap GuiBindings hitPressed");
		Assert.InRange(coolDown.fillAmount, 0.45f, 0.55f);
		play.run("wait 0.6");
		Assert.True(coolDown.fillAmount >= 1);

		// A one-second swipe of 1,0 turns the camera rig to about 90 degrees of yaw; the same
		// forward move then carries the cat about 2 units along x instead of z, so movement
		// follows the camera.
		play.run("tap InputController processSwipe 1,0", "wait 1", "tap InputController endSwipeWithValue 0,0", "wait 1");
		Assert.InRange(find("CameraRig").eulerAngles.y, 89f, 91f);
		Vector3 start = find("Player").position;
		play.run("tap InputController move 0,1", "wait 1", "tap InputController endMove 0,0");
		Assert.InRange((find("Player").position - start).x, 1.9f, 2.1f);
	}

	[Fact]
	public void pauseResumeRestartAndExit()
	{
		Play play = level();
		play.run("wait 5");
		// Pausing shows the popup and drops timeScale to nearly zero; resuming restores exactly 1
		// and brings the HUD back.
		string shown = play.run("tap GuiBindings pausePressed");
		Assert.Contains("panel PausePopup shown", shown);
		Assert.True(Time.timeScale < 0.001f);
		shown = play.run("tap GuiBindings resumePressed", "wait 1");
		Assert.Contains("panel PausePopup hidden", shown);
		Assert.Contains("panel JumpButton shown", shown);
		Assert.Equal(1f, Time.timeScale);
		// Restart passes through the Loading scene before House; carriage returns are stripped so
		// the two-line match holds whatever line ending run uses.
		Assert.Contains("scene Loading\nscene House", play.run("tap GuiBindings pausePressed", "tap GuiBindings restartPressed", "wait 3.1").Replace("\r", ""));
		play.run("wait 5", "tap GuiBindings pausePressed");
		// The main-menu button lands in CatCustomization.
		Assert.Contains("scene CatCustomization", play.run("tap GuiBindings mainMenuPressed", "wait 0.1"));

		play = level();
		play.run("wait 5");
		startChallenge(play);
		// During a challenge, the main-menu button first asks to abort; No keeps the challenge and
		// loads no scene, while Ok then leaves.
		shown = play.run("tap GuiBindings pausePressed", "tap GuiBindings mainMenuPressed");
		Assert.Contains("label InfoText: " + Localization.Get("time challenge abort"), shown);
		Assert.Contains("panel PausePopup hidden", shown);
		shown = play.run("tap PopupController infoNoPressed", "wait 1");
		Assert.DoesNotContain("scene", shown);
		Assert.True(GameState.Instance.timeChallenge);
		Assert.Contains("scene CatCustomization", play.run("tap GuiBindings pausePressed", "tap GuiBindings mainMenuPressed", "tap PopupController infoOkPressed", "wait 0.1"));
	}

	[Fact]
	public void timeChallengeCountsDownPaysStarsAndRewardsAtZeroAndReactivates()
	{
		Play play = level();
		play.run("wait 5");
		// The first entry into the activator shows the first-time picture and an info popup; Ok
		// starts the countdown and counts one started challenge.
		string shown = play.run("enter TimeChallengeActivator Player");
		Assert.Contains("panel PictureFirstTimeChallenge shown", shown);
		Assert.Contains("panel InfoPopup shown", shown);
		shown = play.run("tap PopupController infoOkPressed", "wait 3.1");
		// Each [^$]* matches any run of characters but a dollar sign, newlines included, so the
		// pattern checks the four counter labels in order across output lines.
		Assert.Matches("CounterLabel: 3[^$]*CounterLabel: 2[^$]*CounterLabel: 1[^$]*CounterLabel: GO!", shown);
		Assert.Equal(1, PrefsKeys.getTimeChallengesStarted());
		// These 1200 points become the record and earn the two stars asserted below.
		PointController.Instance.addPoints(1200);
		UILabel timer = GameObject.Find("TimerLabel").GetComponent<UILabel>();
		// 110 seconds after GO! the timer reads 00:10, so it began at two minutes; it turns red at
		// 00:09, white again at 00:08, and is red at 00:03 with the clock loop sound playing.
		play.run("wait 110");
		Assert.Equal("00:10", timer.text);
		Assert.Equal(Color.white, timer.color);
		play.run("wait 1");
		Assert.Equal("00:09", timer.text);
		Assert.Equal(Color.red, timer.color);
		play.run("wait 1");
		Assert.Equal(Color.white, timer.color);
		Assert.Contains("sound clock_loop", play.run("wait 5"));
		Assert.Equal("00:03", timer.text);
		Assert.Equal(Color.red, timer.color);
		// The result appears only when the timer reaches 00:00, somewhere between 2.4 and 3.4
		// seconds after 00:03.
		shown = play.run("wait 2.4");
		Assert.Contains("label TimerLabel: 00:01", shown);
		Assert.DoesNotContain("RecordScore", shown);
		shown = play.run("wait 1");
		Assert.Contains("label TimerLabel: 00:00", shown);
		Assert.Contains("label RecordScore: 1200", shown);
		Assert.Contains("panel RecordPopup shown", shown);
		// 1200 points save the record, two stars, 3 gems, gold between 132 and 187, and unlock the
		// attic.
		Assert.Equal(1200, PrefsKeys.getLevelKeyInt(house, PrefsKeys.LevelKey.Record));
		Assert.Equal(2, PrefsKeys.getLevelKeyInt(house, PrefsKeys.LevelKey.Stars));
		Assert.Equal(3, PrefsKeysMain.getGems());
		Assert.InRange(PrefsKeysMain.getGold(), 50 + 82, 50 + 137);
		Assert.True(PrefsKeys.getLevelKeyBool(attic, PrefsKeys.LevelKey.Unlocked));

		// Closing the record popup brings up the new-level popup; after No, the activator offers
		// no tip when entered 2.9 seconds later but does after another 0.2 seconds.
		shown = play.run("tap GuiBindings resumePressed");
		Assert.Contains("panel RecordPopup hidden", shown);
		Assert.Contains("label InfoText: " + Localization.Get("new level unlocked"), shown);
		Assert.Contains("panel PictureHouse2Floor1 shown", shown);
		shown = play.run("tap PopupController infoNoPressed", "wait 2.9", "enter TimeChallengeActivator Player");
		Assert.DoesNotContain("TipPopup shown", shown);
		shown = play.run("wait 0.2", "enter TimeChallengeActivator Player");
		Assert.Contains("label TipText: " + Localization.Get("start time challenge"), shown);
		Assert.Contains("panel TipStartTimeChallenge shown", shown);
		// Tapping the tip starts the countdown again.
		Assert.Contains("label CounterLabel: 3", play.run("tap PopupController tipPressed"));
	}

	[Fact]
	public void doorsOpenUnlockedLevelsAndOfferLockedOnesForGemsOrTheirChallenge()
	{
		// 25 gems: enough for the attic's 20, not the garden's 30.
		Play play = level(prepare: () => PrefsKeysMain.setGems(25));
		play.run("wait 5");
		// An unlocked door shows the door button only while the cat is inside its trigger.
		Assert.Contains("panel DoorButton shown", play.run("enter DoorStreet Player"));
		Assert.Contains("panel DoorButton hidden", play.run("leave DoorStreet Player"));
		string shown = play.run("enter DoorGarden Player");
		Assert.Contains("label UnlockName: Garden", shown);
		Assert.Contains("label UnlockCost: 30", shown);
		play.run("tap GuiBindings resumePressed", "leave DoorGarden Player");
		shown = play.run("enter DoorAttic Player");
		Assert.Contains("panel UnlockLevelPanel shown", shown);
		Assert.Contains("label UnlockName: Attic", shown);
		Assert.Contains("label UnlockCost: 20", shown);
		Assert.Contains("panel UnlockLevelPanel hidden", play.run("tap GuiBindings resumePressed", "leave DoorAttic Player"));
		// A second entry into the attic door shows only the door button; the unlock panel now
		// reopens only through doorsPressed.
		shown = play.run("enter DoorAttic Player");
		Assert.DoesNotContain("UnlockLevelPanel", shown);
		Assert.Contains("panel DoorButton shown", shown);
		Assert.Contains("panel UnlockLevelPanel shown", play.run("tap GuiBindings doorsPressed"));
		// Asking for the attic's challenge here is refused: the message names the house level to
		// finish first and hides Ok, leaving only No.
		shown = play.run("tap PopupController timeChallengeForLevelPressed");
		Assert.Contains("label InfoText: " + Localization.Get("complete previous time challenge") + " House.", shown);
		Assert.Contains("panel InfoOk hidden", shown);
		// Buying the attic leaves 25 - 20 = 5 gems, marks it purchased, and loads it through
		// Loading within 3.1 seconds.
		Assert.Contains("scene Loading", play.run("tap PopupController infoNoPressed", "wait 1", "tap GuiBindings doorsPressed", "tap PopupController unlockLevelPressed", "wait 0.1"));
		Assert.Equal(5, PrefsKeysMain.getGems());
		Assert.True(PrefsKeys.getLevelKeyBool(attic, PrefsKeys.LevelKey.Purchased));
		Assert.Contains("scene Attic", play.run("wait 3.1"));

		// With only 5 gems the purchase does nothing: the gems stay 5 and the attic stays locked.
		play = level(prepare: () => PrefsKeysMain.setGems(5));
		play.run("wait 5", "enter DoorAttic Player", "tap PopupController unlockLevelPressed", "wait 0.1");
		Assert.Equal(5, PrefsKeysMain.getGems());
		Assert.False(PrefsKeys.getLevelKeyBool(attic, PrefsKeys.LevelKey.Unlocked));
		// Ok on the challenge offer starts a time challenge.
		play.run("tap PopupController timeChallengeForLevelPressed", "tap PopupController infoOkPressed", "wait 3.1");
		Assert.True(GameState.Instance.timeChallenge);
		Assert.Contains("label CounterLabel: 3", play.run("wait 5"));

		// Using the street door during the challenge asks to abort first; Ok then loads the
		// street.
		play.run("wait 3.1", "enter DoorStreet Player");
		shown = play.run("tap GuiBindings doorsPressed");
		Assert.Contains("label InfoText: " + Localization.Get("time challenge abort"), shown);
		Assert.Contains("scene Street", play.run("tap PopupController infoOkPressed", "wait 3.1"));
	}

	[Fact]
	public void streetIntroPlaysAsTheLevelOpensThenTheGameStarts()
	{
		Play play = level("Street");
		// The intro trigger is entered right after opening; its big label shows and the HUD stays
		// hidden for 3 seconds, appearing within the next 2.
		string shown = play.run("wait 0.1", "enter Intro Player", "wait 3");
		Assert.Contains("label BigLabel: Welcome to the street!", shown);
		Assert.DoesNotContain("panel JumpButton shown", shown);
		Assert.Contains("panel JumpButton shown", play.run("wait 2"));
	}

	[Fact]
	public void pauseIsRefusedDuringTheFrozenCountdownAndOnTheRecordScreen()
	{
		Play play = level();
		play.run("wait 5");
		// Pause and resume tapped 0.5 seconds into the countdown are ignored: no pause popup
		// appears, the counter is still at 3, and timeScale stays near zero until GO! restores it
		// to 1.
		string shown = play.run("enter TimeChallengeActivator Player", "tap PopupController infoOkPressed", "wait 0.5",
			"tap GuiBindings pausePressed", "tap GuiBindings resumePressed");
		Assert.Contains("label CounterLabel: 3", shown);
		Assert.DoesNotContain("CounterLabel: 2", shown);
		Assert.DoesNotContain("PausePopup", shown);
		Assert.True(Time.timeScale < 0.001f);
		Assert.Contains("label CounterLabel: GO!", play.run("wait 3"));
		Assert.Equal(1f, Time.timeScale);
		// TimeOver ends the challenge at once; on the record screen pause is refused and resume
		// closes the screen.
		Object.FindObjectOfType<GameflowController>().TimeOver();
		Assert.Contains("panel RecordPopup shown", play.run("wait 0.1"));
		Assert.DoesNotContain("PausePopup", play.run("tap GuiBindings pausePressed"));
		Assert.Contains("panel RecordPopup hidden", play.run("tap GuiBindings resumePressed"));
	}

	[Fact]
	public void infoPopupsShowByPriorityThenAgeAndOnlyOkOrYesRunsTheCallback()
	{
		Play play = level();
		play.run("wait 5");
		List<string> called = new List<string>();
		GameflowController flow = Object.FindObjectOfType<GameflowController>();
		// Three popups are queued (priorities 5, 50, 50) and one is shown at once with 100; they
		// appear as high, first, second, low, so higher priority goes first and equal priorities
		// keep the order they were added in.
		flow.guiController.setInfoData(PopupInfo.infoPopupCloseType.Ok, "low", PopupInfo.infoPopupPictureType.None, 5, false, a => called.Add("low " + a[0]), "x");
		flow.guiController.setInfoData(PopupInfo.infoPopupCloseType.YesNo, "first", PopupInfo.infoPopupPictureType.None, 50, false, a => called.Add("first"));
		// With the true flag the text lands in InfoTitle and InfoText is left empty, as asserted
		// below; a null callback is accepted.
		flow.guiController.setInfoData(PopupInfo.infoPopupCloseType.Ok, "second", PopupInfo.infoPopupPictureType.None, 50, true, null);
		flow.showInfoPopup(PopupInfo.infoPopupCloseType.YesNo, "high", PopupInfo.infoPopupPictureType.None, 100, false, a => called.Add("high"));
		Assert.Equal("high", text("InfoText"));
		// While any popup is open the game stays paused.
		Assert.True(Time.timeScale < 0.001f);
		// No on high skips its callback; Ok on the YesNo popup first runs it; low's callback
		// receives the trailing "x" as a[0].
		play.run("tap PopupController infoNoPressed");
		Assert.Equal("first", text("InfoText"));
		play.run("tap PopupController infoOkPressed");
		Assert.Equal("second", text("InfoTitle"));
		Assert.Equal("", text("InfoText"));
		play.run("tap PopupController infoOkPressed");
		Assert.Equal("low", text("InfoText"));
		string shown = play.run("tap PopupController infoOkPressed");
		Assert.Contains("panel InfoPopup hidden", shown);
		Assert.Contains("panel PauseButton shown", shown);
		// Only first and "low x" were called, in the order the popups closed.
		Assert.Equal(new[] { "first", "low x" }, called);
		Assert.Equal(1f, Time.timeScale);
	}

	/// <summary>
	/// Runs a time challenge that scores the points and ends it early, then leaves the record screen (and a popup it
	/// queued).
	/// </summary>
	static string challenge(Play play, int points, string button)
	{
		// button is infoOkPressed for the first challenge's first-time popup and tipPressed for
		// later challenges.
		startChallenge(play, button);
		PointController.Instance.addPoints(points);
		// TimeOver ends the challenge without waiting out the timer.
		Object.FindObjectOfType<GameflowController>().TimeOver();
		// Resume and No close the record screen and the popup it queued; 3.1 seconds is past the
		// 2.9 after which the activator still offered no tip in the time-challenge test.
		return play.run("wait 0.1", "tap GuiBindings resumePressed", "tap PopupController infoNoPressed", "wait 3.1");
	}

	[Fact]
	public void starGemsArePaidOnlyForNewStarsAndScoreRewardsOnlyWhenFirstPassed()
	{
		Play play = level();
		play.run("wait 5");
		// 1200 points give 2 stars and 3 gems; 2500 adds the third star and brings the gems to 11.
		challenge(play, 1200, "infoOkPressed");
		Assert.Equal(1 + 2, PrefsKeysMain.getGems());
		challenge(play, 2500, "tipPressed");
		Assert.Equal(3 + 3 + 5, PrefsKeysMain.getGems());
		Assert.Equal(3, PrefsKeys.getLevelKeyInt(house, PrefsKeys.LevelKey.Stars));
		int gold = PrefsKeysMain.getGold();
		// 1500 earns no new star and no record, so NewRecord stays hidden and the gems stay 11,
		// yet gold still rises by 105 to 175 and all three runs count as finished.
		string shown = challenge(play, 1500, "tipPressed");
		Assert.Contains("panel NewRecord hidden", shown);
		Assert.Equal(11, PrefsKeysMain.getGems());
		Assert.InRange(PrefsKeysMain.getGold() - gold, 105, 175);
		Assert.Equal(2500, PrefsKeys.getLevelKeyInt(house, PrefsKeys.LevelKey.Record));
		Assert.Equal(3, PrefsKeys.getLevelKeyInt(house, PrefsKeys.LevelKey.TotalTimeChallengeFinished));
	}

	[Fact]
	public void spawnPointFollowsTheChallengeThenTheDoorCameFromThenTheDefault()
	{
		// The level is opened only for its MainCharacterInitializer; getSpawnPoint is expected to
		// reflect door and challenge prefs changed after the level opened.
		level();
		MainCharacterInitializer init = Object.FindObjectOfType<MainCharacterInitializer>();
		PrefsKeys.setDoorFrom(attic);
		Assert.Equal("SpawnFromAttic", init.getSpawnPoint().name);
		// The house door 1,1 and any Level-type door have no matching spawn point here, so the
		// default is used.
		PrefsKeys.setDoorFrom(new LevelParams(PrefsKeys.LevelType.House, 1, 1));
		Assert.Equal("DefaultSpawnPoint", init.getSpawnPoint().name);
		PrefsKeys.setDoorFrom(new LevelParams(PrefsKeys.LevelType.Level, 0, 0));
		Assert.Equal("DefaultSpawnPoint", init.getSpawnPoint().name);
		PrefsKeys.setDoorFrom(attic);
		// An active challenge wins over the door the cat came from.
		GameState.Instance.timeChallenge = true;
		Assert.Equal("TimeChallengeSpawnPoint", init.getSpawnPoint().name);
	}
}
