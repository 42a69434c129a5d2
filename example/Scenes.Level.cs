/*
 * Builds one level scene from a LevelData. When no level is active yet, it first does the prefs
 * setup and marks this level active. It then creates the GUI root with its widgets, the
 * controllers, the initializers and spawn points, and the doors, wiring the controllers to each
 * other through their fields. GameflowController gets its references once all of them exist.
 * Helpers build the popups, replay frame, shop and tutorial under the UI root, and buildProps runs
 * last with the same level.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level scene, the same for every level: the flow controller with its controllers and views, the HUD and
/// popups, the shop panel, the time challenge activator, a door to each other level, the spawn points and, on the
/// first launch, the tutorial. The props come from buildProps.
/// </summary>
public static partial class Scenes
{
	static partial void buildLevel(LevelData level)
	{
		Levels levels = Levels.Instance;
		// When the singleton already has an active level, its prefs data and active index are left
		// untouched.
		if (!levels.isLevelActive)
		{
			// Opened directly, as in the editor: the start chain's prefs work is done here and this level made active
			// as a plain arrival.
			Build.obj<PrefsInitializer>("PrefsInitializer").initializeAll();
			levels.loadDataFromPrefs();
			MainCharacters.Instance.loadDataFromPrefs();
			// The active index comes from this level's params looked up in the singleton's own
			// list.
			levels.activeLevelIndex = levels.getLevelIndex(level.levelParams);
			levels.isLevelActive = true;
			// None of the levels GameData builds uses the Level type, so this door source matches
			// none of the door spawn points created below.
			PrefsKeys.setDoorFrom(new LevelParams(PrefsKeys.LevelType.Level, 0, 0));
			PrefsKeys.setTimeChallengeActive(false);
		}
		Build.obj<GameState>("GameState");
		GameObject ui = Build.obj("UI Root");
		GameGUIController gui = Build.obj<GameGUIController>("GameGUIController", ui);
		GUIElements e = gui.elements = new GUIElements();
		// The joystick object carries both the EasyJoystick and the JoyStickAlphaTween, and the
		// GUI keeps the tween.
		e.joyStick = Build.obj<EasyJoystick>("Joystick", ui).gameObject.AddComponent<JoyStickAlphaTween>();
		// Index 1 is the scratch button, which the attack cooldown sprite below is placed under.
		e.ControllsAnimations = new[] { anim("JumpButton", ui), anim("ScratchButton", ui) };
		e.ResourceAnimation = new[] { anim("Resources", ui) };
		e.TimerAnimation = new[] { anim("Timer", ui) };
		e.PointsAnimation = new[] { anim("Points", ui) };
		e.PauseAnimation = new[] { anim("PauseButton", ui) };
		e.InteractionAnimation = anim("InteractionButton", ui);
		e.InteractionSprite = Build.widget<UISprite>("InteractionIcon", e.InteractionAnimation);
		e.DoorInteractionAnimation = anim("DoorButton", ui);
		e.attackCoolDown = Build.widget<UISprite>("AttackCoolDown", e.ControllsAnimations[1]).gameObject.AddComponent<CoolDownController>();
		e.loadingAnimationTween = Build.obj<TweenAlpha>("MainLoading", ui);
		e.loadingAnimationTween.enabled = false;
		// All eight labels are children of the Labels object.
		LabelController labels = e.labelController = Build.obj<LabelController>("Labels", ui);
		labels.pointsLabel = Build.widget<UILabel>("PointsLabel", labels);
		labels.smallLabel = Build.widget<UILabel>("SmallLabel", labels);
		labels.mediumLabel = Build.widget<UILabel>("MediumLabel", labels);
		labels.bigLabel = Build.widget<UILabel>("BigLabel", labels);
		labels.timerLabel = Build.widget<UILabel>("TimerLabel", labels);
		labels.goldLabel = Build.widget<UILabel>("GoldLabel", labels);
		labels.gemsLabel = Build.widget<UILabel>("GemsLabel", labels);
		labels.counterLabel = Build.widget<UILabel>("CounterLabel", labels);
		gui.replayer = replayer(ui);
		// The shop panel's PanelAnimationInfo serves as the GUI's in-app panel.
		e.InappPanelAnimation = shop(ui);

		GameflowController flow = Build.obj<GameflowController>("GameflowController");
		InputController input = Build.obj<InputController>("InputController");
		// The bindings receive the input controller before popups is called, which hands them on
		// to the PopupController.
		GuiBindings bindings = Build.obj<GuiBindings>("GuiBindings");
		bindings.inputController = input;
		e.popupController = popups(ui, bindings);
		MovementController move = Build.obj<MovementController>("MovementController");
		// The camera is a child of the rig, and the movement controller reaches it through
		// camController.activeCamera.
		move.camController = Build.obj<CameraController>("CameraRig");
		move.camController.activeCamera = Build.obj<Camera>("Main Camera", move.camController.gameObject).transform;
		input.moveController = move;
		input.gameflowController = flow;

		PointController points = Build.obj<PointController>("PointController");
		points.guiController = gui;
		GameplayResources resources = Build.obj<GameplayResources>("GameplayResources");
		resources.guiController = gui;
		// This is a layer mask, not a layer number: 1 << 15 = 32768 selects only the player layer.
		resources.playerLayer = 1 << GameData.playerLayer;
		InteractionController interactions = Build.obj<InteractionController>("InteractionController");
		interactions.guiController = gui;
		interactions.moveController = move;
		interactions.gameflow = flow;
		Build.obj<TipController>("TipController").guiController = gui;
		Build.obj<ScreenShotController>("ScreenShotController");
		Build.obj<EveryplayInitializer>("EveryplayInitializer");

		ObjectInitializer init = Build.obj<ObjectInitializer>("ObjectInitializer");
		// Both initializers sit on the ObjectInitializer's own object.
		init.stuffInitializer = init.gameObject.AddComponent<StuffInitializer>();
		MainCharacterInitializer characters = init.characterInit = init.gameObject.AddComponent<MainCharacterInitializer>();
		// Spawn points are root objects on the x axis: the default at x = 1, the time challenge at
		// x = 2, and door arrivals from x = 3 on.
		characters.defaultSpawnPoint = point("DefaultSpawnPoint", 1);
		characters.timeChallengeSpawnPoint = point("TimeChallengeSpawnPoint", 2);

		Build.obj<BoxCollider>("Floor");
		TimeChallengeActivator activator = Build.obj<TimeChallengeActivator>("TimeChallengeActivator");
		// The activator's collider is a trigger, and its marker is a child object.
		activator.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		activator.inner = Build.obj("TimeChallengeMarker", activator.gameObject);

		DoorController doors = Build.obj<DoorController>("Doors");
		doors.playerLayer = 1 << GameData.playerLayer;
		doors.guiController = gui;
		characters.doorSpawnPoints = new List<CharacterSpawnPoint>();
		// One door and one arrival point are made for each other level, matched by scene name.
		// From House, the doors lead to Street, Attic and Garden, with arrival points at x = 3, 4
		// and 5 in that order.
		foreach (LevelData other in levels.levels)
		{
			if (other.sceneName == level.sceneName)
				continue;
			Doors door = Build.obj<Doors>("Door" + other.sceneName, doors.gameObject);
			door.gameObject.AddComponent<BoxCollider>().isTrigger = true;
			// The same LevelParams instance serves as the door's target and as its arrival point's
			// origin.
			door.levelToOpen = other.levelParams;
			// The x value grows with the list count, so each new arrival point sits one unit past
			// the previous one.
			CharacterSpawnPoint spawn = point("SpawnFrom" + other.sceneName, 3 + characters.doorSpawnPoints.Count).gameObject.AddComponent<CharacterSpawnPoint>();
			spawn.cameFromLevel = other.levelParams;
			characters.doorSpawnPoints.Add(spawn);
		}

		// The flow controller gets its references only after every one of them has been built.
		flow.initializer = init;
		flow.moveController = move;
		flow.guiController = gui;
		flow.interController = interactions;
		flow.timeChallengeActivator = activator;
		flow.doorController = doors;
		flow.resourcesController = resources;
		flow.npcController = Build.obj<NPCController>("NPCController");
		AudioSource music = Build.obj<AudioSource>("MusicPlayer");
		// The clip is named after the scene, e.g. music_attic for Attic, and set to loop.
		music.clip = new AudioClip("music_" + level.sceneName.ToLower(), 120f);
		music.loop = true;
		flow.musicPlayer = music.gameObject.AddComponent<MusicPlayer>();

		// Tutorial objects are built only while the first-launch flag is set.
		if (PrefsKeysMain.getFirstLaunch())
			tutorial(ui);
		// Marks this scene's level active and takes the loading overlay away as the level opens.
		Build.obj<testLevelData>("LevelData").thisLevelParams = level.levelParams;
		// Props are added after every controller of the scene exists.
		buildProps(level);
	}

	static PanelAnimationInfo anim(string name, GameObject parent, bool shown = false)
	{
		// Builds a panel that is hidden unless shown is passed, and returns the PanelAnimationInfo
		// that callers keep.
		return Build.panel(name, parent, shown).AddComponent<PanelAnimationInfo>();
	}

	static Transform point(string name, float x)
	{
		// Created at the scene root, not under any parent.
		Transform t = Build.obj(name).transform;
		t.position = new Vector3(x, 0, 0);
		return t;
	}

	static GameObject button(string name, PanelAnimationInfo panel)
	{
		// A plain child object of the panel with no components.
		return Build.obj(name, panel.gameObject);
	}

	/// <summary>
	/// A picture of each type but None, hidden.
	/// </summary>
	static PopupInfo.PopupPictures[] pictures(PanelAnimationInfo panel)
	{
		List<PopupInfo.PopupPictures> list = new List<PopupInfo.PopupPictures>();
		// The enum is read at build time, so each picture type except None gets a hidden panel
		// named after it, e.g. PictureHouse1.
		foreach (PopupInfo.infoPopupPictureType type in System.Enum.GetValues(typeof(PopupInfo.infoPopupPictureType)))
		{
			if (type == PopupInfo.infoPopupPictureType.None)
				continue;
			PopupInfo.PopupPictures p = new PopupInfo.PopupPictures();
			p.pictureType = type;
			p.Picture = Build.panel("Picture" + type, panel.gameObject);
			list.Add(p);
		}
		return list.ToArray();
	}

	static PopupController popups(GameObject ui, GuiBindings bindings)
	{
		// Every popup panel starts hidden except the unlock popup below, and each widget is a
		// child of the panel it belongs to.
		PopupController p = Build.obj<PopupController>("PopupController", ui);
		p.guiBindings = bindings;
		p.popupBackground = anim("PopupBackground", ui);
		p.infoPanel = anim("InfoPopup", ui);
		p.infoTitleLabel = Build.widget<UILabel>("InfoTitle", p.infoPanel);
		p.infoTextLabel = Build.widget<UILabel>("InfoText", p.infoPanel);
		p.infoOkButton = button("InfoOk", p.infoPanel);
		p.infoYesButton = button("InfoYes", p.infoPanel);
		p.infoNoButton = button("InfoNo", p.infoPanel);
		p.infoPictures = pictures(p.infoPanel);
		p.tipPanel = anim("TipPopup", ui);
		p.tipLabel = Build.widget<UILabel>("TipText", p.tipPanel);
		p.tipOkButton = button("TipOk", p.tipPanel);
		p.tipTimeChallengeButton = button("TipStartTimeChallenge", p.tipPanel);
		p.recordPanel = anim("RecordPopup", ui);
		p.recordScoreLabel = Build.widget<UILabel>("RecordScore", p.recordPanel);
		p.recordBestLabel = Build.widget<UILabel>("RecordBest", p.recordPanel);
		p.recordGoldLabel = Build.widget<UILabel>("RecordGold", p.recordPanel);
		p.recordGemsLabel = Build.widget<UILabel>("RecordGems", p.recordPanel);
		p.recordStars = new UISprite[3];
		// The stars are named RecordStar1 to RecordStar3 and stored at indexes 0 to 2.
		for (int i = 0; i < 3; i++)
			p.recordStars[i] = Build.widget<UISprite>("RecordStar" + (i + 1), p.recordPanel);
		p.newRecordMark = button("NewRecord", p.recordPanel);
		p.rewardPanel = anim("ShareRewardPopup", ui);
		p.rewardLabel = Build.widget<UILabel>("ShareRewardText", p.rewardPanel);
		p.pausePanel = anim("PausePopup", ui);
		p.replayButton = button("ReplayButton", p.pausePanel);
		p.socialPanel = anim("SocialPopup", ui);
		p.socialLabel = Build.widget<UILabel>("SocialText", p.socialPanel);
		p.socialRewardLabel = Build.widget<UILabel>("SocialReward", p.socialPanel);
		p.socialYesButton = button("SocialYes", p.socialPanel);
		p.socialNoButton = button("SocialNo", p.socialPanel);
		p.socialOkButton = button("SocialOk", p.socialPanel);
		p.upgradePanel = anim("UpgradePopup", ui);

		// Active at load so its Start runs; its widgets sit on the child it shows and hides.
		PanelAnimationInfo unlock = anim("UnlockLevelPopup", ui, true);
		unlock.panel = Build.panel("UnlockLevelPanel", unlock.gameObject);
		UnlockLevelPopup u = p.unlockLevelPopup = unlock.gameObject.AddComponent<UnlockLevelPopup>();
		// A second PanelAnimationInfo is added to the child panel, and the icons, labels and
		// pictures are built under it.
		PanelAnimationInfo panel = unlock.panel.AddComponent<PanelAnimationInfo>();
		u.levelIconHouse = Build.widget<UISprite>("IconHouse", panel);
		u.levelIconGarden = Build.widget<UISprite>("IconGarden", panel);
		u.levelIconFloor1 = Build.widget<UISprite>("IconFloor1", panel);
		u.levelIconFloor2 = Build.widget<UISprite>("IconFloor2", panel);
		u.levelNumber = Build.widget<UISprite>("LevelNumber", panel);
		u.levelToUnlockName = Build.widget<UILabel>("UnlockName", panel);
		u.levelToUnlockCost = Build.widget<UILabel>("UnlockCost", panel);
		u.pictures = pictures(panel);
		return p;
	}

	/// <summary>
	/// The replay frame of the pause and record screens, with an anchor for each.
	/// </summary>
	static EveryplayReplayer replayer(GameObject ui)
	{
		EveryplayReplayer r = Build.obj<EveryplayReplayer>("EveryplayReplayer", ui);
		// A 2x2 texture serves as the default image.
		r.defaultTexture = new Texture2D(2, 2);
		r.positioningTextures = new List<UITexture>();
		// Each anchor is a UITexture inside its own UITexture parent, e.g. PauseReplayAnchor under
		// PauseReplayAnchorParent, both under the UI root.
		foreach (string anchor in new[] { "PauseReplayAnchor", "RecordReplayAnchor" })
			r.positioningTextures.Add(Build.obj<UITexture>(anchor, Build.obj<UITexture>(anchor + "Parent", ui).gameObject));
		r.frame = Build.obj<EPFrame>("ReplayFrame", ui);
		r.frame.thumbnail = Build.widget<UITexture>("Thumbnail", r.frame);
		r.frame.playButtonTween = Build.widget<TweenAlpha>("PlayReplayButton", r.frame);
		// The play button's tween starts disabled.
		r.frame.playButtonTween.enabled = false;
		return r;
	}

	/// <summary>
	/// The shop panel with a button per pack, and the feedback popup its purchases answer with.
	/// </summary>
	static PanelAnimationInfo shop(GameObject ui)
	{
		// Active at load so the store connects; the window is what shows and hides.
		PanelAnimationInfo panel = anim("InAppPanel", ui, true);
		panel.panel = Build.panel("InAppWindow", panel.gameObject);
		panel.gameObject.AddComponent<InAppGUIController>();
		InAppController shop = panel.gameObject.AddComponent<InAppController>();
		// The wallet labels sit inside the hidden window.
		shop.Gold = Build.obj<UILabel>("ShopGold", panel.panel);
		shop.Gems = Build.obj<UILabel>("ShopGems", panel.panel);
		// One pack object is made per InAppType value, named after that value, with its four
		// labels as children.
		foreach (InAppValues.InAppType type in System.Enum.GetValues(typeof(InAppValues.InAppType)))
		{
			InAppData pack = Build.obj<InAppData>(type.ToString(), panel.panel);
			pack.Type = type;
			pack.InAppGUI = new InAppGUISerialized();
			pack.InAppGUI.GoldContainer = Build.widget<UILabel>("PackGold", pack).transform;
			pack.InAppGUI.GemContainer = Build.widget<UILabel>("PackGems", pack).transform;
			pack.InAppGUI.Title = Build.widget<UILabel>("PackTitle", pack);
			pack.InAppGUI.Cost = Build.widget<UILabel>("PackCost", pack);
		}
		// The feedback popup sits under the UI root beside the shop; its panel and loading bar
		// both start hidden.
		InfoFeedback feedback = Build.obj<InfoFeedback>("InfoFeedback", ui);
		feedback.feedbackPanel = Build.panel("FeedbackPanel", feedback.gameObject);
		feedback.messageLabel = Build.obj<UILabel>("FeedbackMessage", feedback.feedbackPanel);
		feedback.goldLabel = Build.obj<UILabel>("FeedbackGold", feedback.feedbackPanel);
		feedback.gemsLabel = Build.obj<UILabel>("FeedbackGems", feedback.feedbackPanel);
		feedback.loadingBar = Build.panel("LoadingBar", feedback.gameObject);
		return panel;
	}

	static void tutorial(GameObject ui)
	{
		// The tutorial object is a child of the UI root. Its info box starts hidden, and its
		// background sprite, touch collider and clock renderer start disabled.
		TutorialSingleton t = Build.obj<TutorialSingleton>("TutorialSingleton", ui);
		t.tutorialInfoBoxAnimation = anim("TutorialInfoBox", t.gameObject);
		t.TutorialText = Build.widget<UILabel>("TutorialText", t.tutorialInfoBoxAnimation);
		t.TutorialTipPosition = t.tutorialInfoBoxAnimation.transform;
		t.BlackBackground = Build.widget<UISprite>("BlackBackground", t);
		t.BlackBackground.enabled = false;
		t.TouchLayer = Build.widget<BoxCollider>("TouchLayer", t);
		t.TouchLayer.enabled = false;
		t.clockRenderer = Build.widget<MeshRenderer>("TutorialClock", t);
		t.clockRenderer.enabled = false;
	}
}
