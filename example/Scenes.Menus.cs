/*
 * Builds the four menu scenes in code, each as a set of root objects whose fields are wired to the
 * widgets made under them. The customization scene sizes its lists from the MainCharacters and
 * StuffSingleton instances, so those singletons must exist with filled lists before it is built.
 * Buttons, toggles and sliders are tied to controller methods through NGUI EventDelegate entries,
 * named by method and, for parameters, by field. The main menu, customization and map scenes each
 * end with menuInfoFeedback, which adds their own feedback popup.
 */
using UnityEngine;

/// <summary>
/// The menu scenes: main menu, settings, character customization and the level map.
/// </summary>
public static partial class Scenes
{
	static partial void buildMainMenu()
	{
		MainMenuController menu = Build.obj<MainMenuController>("MainMenuController");
		menu.freeVersion = Build.widget<UILabel>("FreeVersion", menu);
		menu.freeVersion.gameObject.AddComponent<LocalizationFontChange>();
		// Passing null puts the reward popup at the scene root.
		menu.rewardPopup = menuRewardPopup(null);
		// The social popup is a hidden root panel; its reward label and both icons are children of
		// the SocialReward object.
		SocialPopupController social = Build.panel("SocialPopup").AddComponent<SocialPopupController>();
		social.textLabel = Build.widget<UILabel>("SocialText", social);
		social.yesNoButtons = Build.obj("YesNo", social.gameObject);
		social.okButton = Build.obj("Ok", social.gameObject);
		social.reward = Build.obj("SocialReward", social.gameObject);
		social.rewardLabel = Build.obj<UILabel>("SocialRewardLabel", social.reward);
		social.goldIcon = Build.obj<UISprite>("SocialRewardGold", social.reward);
		social.gemsIcon = Build.obj<UISprite>("SocialRewardGems", social.reward);
		menu.socialPopup = social;
		menuInfoFeedback();
	}

	static partial void buildSettings()
	{
		SettingsController settings = Build.obj<SettingsController>("SettingsController");
		// Each slider row is a root object with the slider as its child, e.g. Sound holding
		// SoundSlider.
		settings.GameSound = menuSlider("Sound");
		settings.GameMusic = menuSlider("Music");
		settings.GameSensitivity = menuSlider("Sensitivity");
		settings.GameQuality = Build.obj<SettingsGUIReceiverParent>("Quality");
		SettingsGUIReceiverTextField quality = Build.obj<SettingsGUIReceiverTextField>("QualityField", settings.GameQuality.gameObject);
		quality.label = quality.gameObject.AddComponent<UILabel>();
		// The entries come in low, medium, high order with red, yellow and green text, so each
		// one's position is its index in Data.
		quality.Data = new[] { menuText("low", Color.red), menuText("medium", Color.yellow), menuText("high", Color.green) };
		settings.GameEveryplay = Build.obj<SettingsGUIReceiverParent>("Replays");
		settings.GameEveryplay.gameObject.AddComponent<SettingsEveryplayTurnOff>();
		GameObject box = Build.obj("ReplaysToggle", settings.GameEveryplay.gameObject);
		UIToggle toggle = box.AddComponent<UIToggle>();
		// The checkbox receiver sits on the same object as the toggle, and each toggle change
		// calls its toggleCheckBox.
		toggle.onChange.Add(new EventDelegate(box.AddComponent<SettingsGUIReceiverCheckbox>(), "toggleCheckBox"));
	}

	static SettingsGUIReceiverParent menuSlider(string name)
	{
		SettingsGUIReceiverParent row = Build.obj<SettingsGUIReceiverParent>(name);
		GameObject control = Build.obj(name + "Slider", row.gameObject);
		UISlider slider = control.AddComponent<UISlider>();
		// The receiver is added to the slider's own object, and each slider change calls its
		// setSliderValueTouch.
		slider.onChange.Add(new EventDelegate(control.AddComponent<SettingsGUIReceiverSlider>(), "setSliderValueTouch"));
		return row;
	}

	static SettingsGUIReceiverTextField.TextFieldData menuText(string key, Color color)
	{
		SettingsGUIReceiverTextField.TextFieldData data = new SettingsGUIReceiverTextField.TextFieldData();
		data.LocalizationKey = key;
		data.color = color;
		return data;
	}

	static partial void buildCatCustomization()
	{
		GameObject stage = Build.obj("Stage");
		Transform characters = Build.obj("CharacterList", stage).transform;
		// One initializer is made per character in the singleton list, named Character0,
		// Character1 and so on, with characterNumber equal to its position.
		for (int i = 0; i < MainCharacters.Instance.characters.Count; i++)
		{
			Build.obj<CharacterCustomizationInitializer>("Character" + i, characters.gameObject).characterNumber = i;
		}
		// Lists are made for hats, collars and glasses only, each sized from the matching
		// StuffSingleton list, which is three entries with GameData's items.
		Transform hats = menuItemList("HatList", stage, PrefsKeys.StuffType.Hat, StuffSingleton.Instance.hats.Count);
		Transform collars = menuItemList("CollarList", stage, PrefsKeys.StuffType.Collar, StuffSingleton.Instance.collars.Count);
		Transform glasses = menuItemList("GlassesList", stage, PrefsKeys.StuffType.Glasses, StuffSingleton.Instance.glasses.Count);

		CharacterCustomization customization = Build.obj<CharacterCustomization>("CharacterCustomization");
		customization.CharacterList = characters;
		customization.HatList = hats;
		customization.CollarList = collars;
		customization.GlassesList = glasses;
		customization.CharacterPosition = Build.obj("CharacterPosition", stage).transform;
		customization.LockedCharacter = Build.obj("LockedCharacter", stage).transform;

		GameObject zoomCamera = Build.obj("ZoomCamera");
		zoomCamera.AddComponent<Camera>();
		Animation zoomAnimation = zoomCamera.AddComponent<Animation>();
		// The zoom camera's Animation holds one empty one-second clip named zoom.
		zoomAnimation.clip = new AnimationClip();
		zoomAnimation.clip.name = "zoom";
		zoomAnimation.clip.length = 1;
		customization.characterZoom = zoomCamera.AddComponent<CharacterCustomizationZoom>();

		CharacterStatsController stats = Build.obj<CharacterStatsController>("Stats");
		// The three stat bar sprites are children of the Stats object.
		stats.PowerStats = Build.widget<UISprite>("PowerBar", stats);
		stats.JumpStats = Build.widget<UISprite>("JumpBar", stats);
		stats.SpeedStats = Build.widget<UISprite>("SpeedBar", stats);
		customization.characterStats = stats;

		CharacterCustomizationGUI gui = Build.obj<CharacterCustomizationGUI>("CustomizationGUI");
		// Menu, Play and both arrows start shown; the price, buy-full, in-app, share, social and
		// reward panels start hidden.
		gui.menuPanel = Build.panel("Menu", gui.gameObject, true);
		gui.displayName = Build.obj<UILabel>("DisplayName", gui.menuPanel);
		gui.price = Build.panel("Price", gui.menuPanel);
		gui.priceLabel = Build.obj<UILabel>("PriceLabel", gui.price);
		gui.priceGoldIcon = Build.obj<UISprite>("PriceGold", gui.price);
		gui.priceGemsIcon = Build.obj<UISprite>("PriceGems", gui.price);
		gui.playButton = Build.panel("Play", gui.menuPanel, true);
		gui.leftArrow = Build.panel("LeftArrow", gui.menuPanel, true);
		gui.rightArrow = Build.panel("RightArrow", gui.menuPanel, true);
		gui.buyFullButton = Build.panel("BuyFull", gui.menuPanel);
		gui.buyFullPanel = Build.panel("BuyFullPanel", gui.gameObject);
		gui.inAppsPanel = Build.panel("InApps", gui.gameObject);
		// The wallet labels are children of the hidden InApps panel.
		InAppController wallet = Build.obj<InAppController>("Wallet", gui.inAppsPanel);
		wallet.Gold = Build.widget<UILabel>("WalletGold", wallet);
		wallet.Gems = Build.widget<UILabel>("WalletGems", wallet);
		gui.twitterShareButton = Build.panel("TwitterShare", gui.gameObject);
		gui.socialInfoPopup = Build.panel("SocialInfo", gui.gameObject);
		gui.socialInfoLabel = Build.obj<UILabel>("SocialInfoLabel", gui.socialInfoPopup);
		gui.rewardPopup = menuRewardPopup(gui.gameObject);
		customization.customizationGUI = gui;

		Build.obj<ScreenShotController>("ScreenShotController");
		menuInfoFeedback();
	}

	/// <summary>
	/// A list holding one entry per item of a kind; each entry puts a copy of the item's prefab under itself.
	/// </summary>
	static Transform menuItemList(string name, GameObject stage, PrefsKeys.StuffType type, int count)
	{
		// Entries are named from the list name and index, e.g. HatList0 to HatList2, and each
		// records its kind and number.
		GameObject list = Build.obj(name, stage);
		for (int i = 0; i < count; i++)
		{
			StuffCustomizationInitializer item = Build.obj<StuffCustomizationInitializer>(name + i, list);
			item.stuffType = type;
			item.stuffNumber = i;
		}
		return list.transform;
	}

	static partial void buildChooseLevel()
	{
		ChooseLevelController map = Build.obj<ChooseLevelController>("ChooseLevelController");
		map.backgroundAnimation = Build.panel("Background").AddComponent<PanelAnimationInfo>();
		// The street button calls startStreetLevel with no parameters.
		map.streetAnimation = menuButton("StreetButton", map, "startStreetLevel");
		// Level buttons get new LevelParams with the values GameData uses: House is (House, 0),
		// Attic is (House, 1) and Garden is (Garden, 0).
		map.house1Animation = menuLevelButton("House", new LevelParams(PrefsKeys.LevelType.House, 0, 0), map);
		map.house2Floor1Animation = menuLevelButton("Attic", new LevelParams(PrefsKeys.LevelType.House, 1, 0), map);
		map.house1GardenAnimation = menuLevelButton("Garden", new LevelParams(PrefsKeys.LevelType.Garden, 0, 0), map);
		// The map's places this data holds no level for.
		PanelAnimationInfo more = Build.obj<PanelAnimationInfo>("MoreLevels");
		// The five remaining slots all refer to this one object.
		map.house2GardenAnimation = map.house2Floor2Animation = more;
		map.house3Floor1Animation = map.house3Floor2Animation = map.house3GardenAnimation = more;
		map.shopButtonAnimation = menuButton("ShopButton", map, "showShop");
		map.backButtonAnimation = menuButton("BackButton", map, "backToCatCustomization");

		UnlockLevelPopup popup = Build.obj<UnlockLevelPopup>("UnlockLevelPopup");
		GameObject panel = Build.panel("UnlockPanel", popup.gameObject);
		// The popup's PanelAnimationInfo sits on its own object and points at the hidden
		// UnlockPanel child, which holds all of its widgets.
		popup.gameObject.AddComponent<PanelAnimationInfo>().panel = panel;
		popup.levelIconHouse = Build.obj<UISprite>("IconHouse", panel);
		popup.levelIconGarden = Build.obj<UISprite>("IconGarden", panel);
		popup.levelIconFloor1 = Build.obj<UISprite>("IconFloor1", panel);
		popup.levelIconFloor2 = Build.obj<UISprite>("IconFloor2", panel);
		popup.levelNumber = Build.obj<UISprite>("RequiredNumber", panel);
		popup.levelToUnlockName = Build.obj<UILabel>("UnlockName", panel);
		popup.levelToUnlockCost = Build.obj<UILabel>("UnlockCost", panel);
		// Only three pictures are built, for House1, House2Floor1 and House1Garden, each as a
		// hidden panel.
		popup.pictures = new[]
		{
			menuPicture(PopupInfo.infoPopupPictureType.House1, panel),
			menuPicture(PopupInfo.infoPopupPictureType.House2Floor1, panel),
			menuPicture(PopupInfo.infoPopupPictureType.House1Garden, panel),
		};
		UIButton unlock = Build.obj<UIButton>("UnlockButton", panel);
		// The two parameters are read from the popup's gemsToUnlock and levelToUnlcok fields when
		// the button fires, then passed to the map's buyCurrentLevel.
		unlock.onClick.Add(new EventDelegate(map, "buyCurrentLevel",
			new EventDelegate.Parameter(popup, "gemsToUnlock"), new EventDelegate.Parameter(popup, "levelToUnlcok")));
		map.unlockLevelPopup = popup;

		InAppGUIController shop = Build.obj<InAppGUIController>("Shop");
		GameObject shopPanel = Build.panel("ShopPanel", shop.gameObject);
		// No PanelAnimationInfo is added here, so this line expects one already on the Shop object
		// alongside InAppGUIController.
		shop.GetComponent<PanelAnimationInfo>().panel = shopPanel;
		InAppController wallet = Build.obj<InAppController>("Wallet", shopPanel);
		wallet.Gold = Build.widget<UILabel>("WalletGold", wallet);
		wallet.Gems = Build.widget<UILabel>("WalletGems", wallet);
		map.inAppController = shop;
		menuInfoFeedback();
	}

	/// <summary>
	/// A map button whose collider the popups switch off; a tap calls the controller's method with the parameters.
	/// </summary>
	static PanelAnimationInfo menuButton(string name, ChooseLevelController map, string method, params EventDelegate.Parameter[] parameters)
	{
		GameObject button = Build.obj(name);
		button.AddComponent<BoxCollider>();
		// The delegate names the method on the map; the parameters array is empty for every button
		// this file builds.
		button.AddComponent<UIButton>().onClick.Add(new EventDelegate(map, method, parameters));
		return button.AddComponent<PanelAnimationInfo>();
	}

	/// <summary>
	/// A level's button: the circle sprite, the house number and icon, three hidden stars and the pulse.
	/// </summary>
	static PanelAnimationInfo menuLevelButton(string name, LevelParams level, ChooseLevelController map)
	{
		GameObject button = Build.obj(name + "Button");
		ChooseLevelData data = button.AddComponent<ChooseLevelData>();
		data.level = level;
		data.buttonSprite = button.AddComponent<UISprite>();
		// Sprite names come from the level: Attic, number 1 of the House type, gets
		// cat_sim_levels_2 for its number and cat_sim_levels_house for its icon.
		data.buttonSprite.spriteName = "cat_sim_levels_circle";
		data.houseNumber = Build.obj<UISprite>(name + "Number", button);
		data.houseNumber.spriteName = "cat_sim_levels_" + (level.number + 1);
		data.levelIcon = Build.obj<UISprite>(name + "Icon", button);
		data.levelIcon.spriteName = "cat_sim_levels_" + level.type.ToString().ToLower();
		data.stars = Build.obj("Stars", button).transform;
		// Star1 to Star3 are children of Stars, each with its sprite disabled.
		for (int i = 1; i <= 3; i++)
		{
			Build.obj<UISprite>("Star" + i, data.stars.gameObject).enabled = false;
		}
		// The pulse clip is an empty one-second clip set to loop, held on the data component
		// rather than in an Animation.
		data.pulseAnimation = new AnimationClip();
		data.pulseAnimation.name = "pulse";
		data.pulseAnimation.length = 1;
		data.pulseAnimation.wrapMode = WrapMode.Loop;
		// The click passes the data component's level field to chooseLevel, read when the button
		// fires.
		button.AddComponent<UIButton>().onClick.Add(new EventDelegate(map, "chooseLevel", new EventDelegate.Parameter(data, "level")));
		return button.AddComponent<PanelAnimationInfo>();
	}

	static PopupInfo.PopupPictures menuPicture(PopupInfo.infoPopupPictureType type, GameObject parent)
	{
		PopupInfo.PopupPictures picture = new PopupInfo.PopupPictures();
		picture.pictureType = type;
		// Named from the type, e.g. PictureHouse1, and hidden.
		picture.Picture = Build.panel("Picture" + type, parent);
		return picture;
	}

	static RewardPopup menuRewardPopup(GameObject parent)
	{
		// With a null parent the popup is a root object; its label and icons are its children.
		RewardPopup reward = Build.panel("RewardPopup", parent).AddComponent<RewardPopup>();
		reward.rewardLabel = Build.widget<UILabel>("RewardLabel", reward);
		reward.goldIcon = Build.widget<UISprite>("RewardGold", reward);
		reward.gemsIcon = Build.widget<UISprite>("RewardGems", reward);
		return reward;
	}

	/// <summary>
	/// The feedback popup (OK -> closeFeedback) and loading bar of a menu scene.
	/// </summary>
	static void menuInfoFeedback()
	{
		InfoFeedback feedback = Build.obj<InfoFeedback>("InfoFeedback");
		// The feedback panel and the loading bar both start hidden, and the three labels sit
		// inside the panel.
		feedback.feedbackPanel = Build.panel("Feedback", feedback.gameObject);
		feedback.messageLabel = Build.obj<UILabel>("FeedbackMessage", feedback.feedbackPanel);
		feedback.goldLabel = Build.obj<UILabel>("FeedbackGold", feedback.feedbackPanel);
		feedback.gemsLabel = Build.obj<UILabel>("FeedbackGems", feedback.feedbackPanel);
		feedback.loadingBar = Build.panel("LoadingBar", feedback.gameObject);
	}
}
