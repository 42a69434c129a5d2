/*
 * Drives the main menu, settings, cat customization and level map through Play, then checks the
 * reported output, the scene objects and the saved prefs. menu() opens the game with no scene
 * given and runs it for 2 seconds; customize() and map() build on it, setting gold, gems or level
 * prefs after that start and before navigating, so the screens they reach open with those values.
 * tap() sends each named method to the CharacterCustomization object, whose scene is reported as
 * CatCustomization. shown() and sprite() look objects up by name: an object that Find does not
 * return counts as not shown, and sprite() throws on such a name.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	const string customization = "CharacterCustomization";
	static readonly LevelParams house = new LevelParams(PrefsKeys.LevelType.House, 0, 0);
	static readonly LevelParams attic = new LevelParams(PrefsKeys.LevelType.House, 1, 0);

	static Play menu()
	{
		Play play = new Play();
		play.run("wait 2");
		return play;
	}

	static Play customize(int gold = 0, int gems = 0)
	{
		Play play = menu();
		// Set after the menu opens and before customization loads, so that screen opens with these
		// amounts.
		PrefsKeysMain.setGold(gold);
		PrefsKeysMain.setGems(gems);
		Assert.Contains("scene CatCustomization", play.run("tap MainMenuController goToCatCustomization", "wait 0.2"));
		return play;
	}

	static string tap(Play play, params string[] methods)
	{
		// Each method becomes its own tap command; all of them run in order in one call and their
		// output comes back together.
		return play.run(System.Array.ConvertAll(methods, m => "tap " + customization + " " + m));
	}

	static bool shown(string name)
	{
		// The hidden/shown checks below rely on this being false for objects Find does not return.
		return GameObject.Find(name) != null;
	}

	static bool sprite(string name)
	{
		// Checks that the sprite component is enabled, which can differ from the object being
		// found.
		return GameObject.Find(name).GetComponent<UISprite>().enabled;
	}

	/// <summary>
	/// The level map, reached from customization once the first house level has been played (with 2 stars).
	/// </summary>
	static Play map(int gems = 0, bool atticUnlocked = false)
	{
		Play play = menu();
		PrefsKeysMain.setGems(gems);
		// The house marked as played, with 2 stars, makes Play in customization open the
		// ChooseLevel map instead of the house; loadDataFromPrefs makes Levels pick up the values
		// just written.
		PrefsKeys.setLevelKeyBool(house, PrefsKeys.LevelKey.Played, true);
		PrefsKeys.setLevelKeyInt(house, PrefsKeys.LevelKey.Stars, 2);
		PrefsKeys.setLevelKeyBool(attic, PrefsKeys.LevelKey.Unlocked, atticUnlocked);
		Levels.Instance.loadDataFromPrefs();
		Assert.Contains("scene ChooseLevel", play.run("tap MainMenuController goToCatCustomization", "wait 0.2", "tap CharacterCustomization play", "wait 0.1"));
		return play;
	}

	[Fact]
	public void mainMenuButtonsOpenPagesAndScreens()
	{
		Play play = menu();
		// play.all holds everything reported since the Play started, not just the last run.
		Assert.Contains("label FreeVersion: Buy the full version", play.all);
		// The share and buy buttons only open pages, which run reports as "open url" lines.
		Assert.Contains("open url https://www.facebook.com/", play.run("tap MainMenuController shareFacebook"));
		Assert.Contains("open url https://twitter.com/", play.run("tap MainMenuController shareTwitter"));
		Assert.Contains("open url https://play.google.com/store/apps/details?id=", play.run("tap MainMenuController buyFullTouch"));
		Assert.Contains("scene Settings", play.run("tap MainMenuController goToSettings", "wait 0.1"));
		// Exiting settings returns to the main menu, so the next tap finds MainMenuController
		// again.
		play.run("tap SettingsController exit", "wait 0.1");
		Assert.Contains("scene CatCustomization", play.run("tap MainMenuController goToCatCustomization", "wait 0.1"));
	}

	[Fact]
	public void settingsShowSavedValuesAndExitSavesAndAppliesChanges()
	{
		Play play = menu();
		// Saved before settings opens, which then shows them: quality 1 as Medium and replays
		// false as off.
		PrefsKeysMain.setSoundVolume(0.25f);
		PrefsKeysMain.setMusicVolume(0.75f);
		PrefsKeysMain.setQuality(1);
		PrefsKeysMain.setReplaysOn(false);
		string screen = play.run("tap MainMenuController goToSettings", "wait 0.1");
		Assert.Contains("slider SoundSlider: 0.25", screen);
		Assert.Contains("slider MusicSlider: 0.75", screen);
		Assert.Contains("label QualityField: Medium", screen);
		Assert.Contains("toggle ReplaysToggle: off", screen);

		// Switching quality from Medium moves it to High, level 2.
		Assert.Contains("label QualityField: High", play.run("tap SoundSlider drag 0", "tap MusicSlider drag 0.5", "tap SensitivitySlider drag 0.8", "tap QualityField switchTextFieldValue"));
		// Exiting saves sound 0, music 0.5 and quality 2 and applies them: sound 0 mutes the
		// effects and QualitySettings moves to level 2; sensitivity 0.8 shows again when settings
		// reopen.
		Assert.Contains("scene MainMenu", play.run("tap SettingsController exit", "wait 0.1"));
		Assert.Equal(0f, PrefsKeysMain.getSoundVolume(1));
		Assert.Equal(0.5f, PrefsKeysMain.getMusicVolume(1));
		Assert.Equal(2, PrefsKeysMain.getQuality(0));
		Assert.False(PrefsKeysMain.getReplaysOn());
		Assert.True(SoundManager.Instance.mutedSFX);
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Assert.Contains("slider SensitivitySlider: 0.8", play.run("tap MainMenuController goToSettings", "wait 0.1"));
	}

	[Fact]
	public void customizationBrowsesCharactersAndEachItemKind()
	{
		Play play = customize();
		// Customization opens on Ginger, the first character, so there is no left arrow.
		Assert.Contains("label DisplayName: Ginger", play.all);
		Assert.False(shown("LeftArrow"));

		// Tabby comes next for 300; the slot after it is only in the full version, where Price,
		// Play and the right arrow are all hidden and BuyFull is offered.
		string tabby = tap(play, "changeItemNext");
		Assert.Contains("label DisplayName: Tabby", tabby);
		Assert.Contains("label PriceLabel: 300", tabby);
		string lite = tap(play, "changeItemNext");
		Assert.Contains("label DisplayName: Available in the full version", lite);
		Assert.Contains("panel BuyFull shown", lite);
		Assert.False(shown("Price") || shown("Play") || shown("RightArrow"));
		Assert.Contains("panel BuyFullPanel shown", tap(play, "buyFull"));
		Assert.Contains("open url https://play.google.com/store/apps/details?id=", tap(play, "openFullGameURL"));
		Assert.Contains("panel BuyFullPanel hidden", tap(play, "closeBuyFull"));

		// Switching to the hat tab keeps Ginger shown as the character and starts the list at
		// none, followed by Cap.
		string hats = tap(play, "radioButtonChooseHat");
		Assert.Contains("label DisplayName: Ginger", hats);
		Assert.Contains("label DisplayName: none", hats);
		Assert.Contains("label DisplayName: Cap", tap(play, "changeItemNext"));
		Assert.Contains("label DisplayName: Red collar", tap(play, "radioButtonChooseCollar", "changeItemNext"));
		// Switching to the collar tab starts the zoom camera's animation.
		Assert.True(GameObject.Find("ZoomCamera").GetComponent<Animation>().isPlaying);
		Assert.Contains("label DisplayName: Round glasses", tap(play, "radioButtonChooseGlasses", "changeItemNext"));
		// The collar model is placed under the cat's CollarGrip.
		Assert.Equal("CollarGrip", GameObject.Find("CollarList0").transform.parent.name);
	}

	[Fact]
	public void buyingTakesGoldOrGemsOnlyWhenEnough()
	{
		// With 350 gold and 15 gems, Tabby for 300 leaves 50 gold and counts 300 spent.
		Play play = customize(350, 15);
		string bought = tap(play, "changeItemNext", "buyCurrentItem");
		Assert.Contains("panel Play shown", bought);
		Assert.Contains("panel Price hidden", bought);
		Assert.Equal(50, PrefsKeysMain.getGold());
		Assert.Equal(300, PlayerPrefs.GetInt("totalGoldSpent"));
		Assert.True(PrefsKeys.getStuffParam(PrefsKeys.StuffType.Character, 1, PrefsKeys.StuffKey.Unlocked));

		// Two steps from none reach Top hat, hat 1 for 100 gold; with 50 left the purchase fails
		// and it stays locked.
		tap(play, "radioButtonChooseHat", "changeItemNext", "changeItemNext", "buyCurrentItem");
		Assert.Equal(50, PrefsKeysMain.getGold());
		Assert.False(PrefsKeys.getStuffParam(PrefsKeys.StuffType.Hat, 1, PrefsKeys.StuffKey.Unlocked));
		Assert.False(shown("Play"));

		// The Crown, hat 2 for 10 gems, leaves 5 gems and counts 10 spent; the Monocle, three
		// steps from none and glasses 2 for 10 gems, then fails with 5.
		tap(play, "changeItemNext", "buyCurrentItem");
		Assert.Equal(5, PrefsKeysMain.getGems());
		Assert.Equal(10, PlayerPrefs.GetInt("totalGemsSpent"));
		Assert.True(PrefsKeys.getStuffParam(PrefsKeys.StuffType.Hat, 2, PrefsKeys.StuffKey.Purchased));
		tap(play, "radioButtonChooseGlasses", "changeItemNext", "changeItemNext", "changeItemNext", "buyCurrentItem");
		Assert.Equal(5, PrefsKeysMain.getGems());
		Assert.False(PrefsKeys.getStuffParam(PrefsKeys.StuffType.Glasses, 2, PrefsKeys.StuffKey.Unlocked));

		// Leaving saves the bought Tabby (character 1) and Crown (hat 2).
		play.run("tap CharacterCustomization backToMenu", "wait 0.1");
		Assert.Equal(1, PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Character));
		Assert.Equal(2, PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Hat));
	}

	[Fact]
	public void takeEverythingOffAndBackToMenuSaveOnlyTheOwnedSelection()
	{
		Play play = menu();
		// Cap (hat 0) and the Red collar (collar 0) are selected before customization opens, so
		// the cap model sits under character 0's HatGrip.
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Hat, 0);
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Collar, 0);
		play.run("tap MainMenuController goToCatCustomization", "wait 0.2");
		Assert.Equal(GameObject.Find("Character0/character/HatGrip").transform, GameObject.Find("HatList0").transform.parent);
		// After browsing to the unowned Tabby, Top hat and Bell collar, leaving keeps the saved 0,
		// 0, 0.
		tap(play, "changeItemNext", "radioButtonChooseHat", "changeItemNext", "radioButtonChooseCollar", "changeItemNext");
		play.run("tap CharacterCustomization backToMenu", "wait 0.1");
		Assert.Equal(0, PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Character));
		Assert.Equal(0, PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Hat));
		Assert.Equal(0, PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Collar));

		play.run("tap MainMenuController goToCatCustomization", "wait 0.2");
		// takeEverythingOff moves the hat model back under HatList; leaving then saves -1, the
		// index of none, for hat and collar.
		tap(play, "takeEverythingOff");
		Assert.Equal(GameObject.Find("HatList").transform, GameObject.Find("HatList0").transform.parent);
		play.run("tap CharacterCustomization radioButtonChooseHat", "tap CharacterCustomization backToMenu", "wait 0.1");
		Assert.Equal(-1, PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Hat));
		Assert.Equal(-1, PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Collar));
	}

	[Fact]
	public void photoModeHidesTheMenuAndRestoresTheActiveTab()
	{
		Play play = customize();
		// The hat tab at Top hat, which is for sale, so Price shows and Play does not.
		tap(play, "radioButtonChooseHat", "changeItemNext", "changeItemNext");
		string photo = tap(play, "photoTouched");
		Assert.Contains("panel Menu hidden", photo);
		Assert.Contains("panel TwitterShare shown", photo);
		// takePhoto writes the screenshot file into play.dataPath even though sharing reports
		// failure.
		Assert.Contains("label SocialInfoLabel: Authorization failed", tap(play, "takePhoto"));
		Assert.True(System.IO.File.Exists(System.IO.Path.Combine(play.dataPath, ScreenShotController.screenshot_name)));
		Assert.Equal(5000, GameObject.Find("Character0").transform.localPosition.y);

		// Closing the social popup brings the menu back on the hat tab, still at Top hat with its
		// price.
		string back = tap(play, "closeSocialPopup");
		Assert.Contains("panel SocialInfo hidden", back);
		Assert.Contains("panel Menu shown", back);
		Assert.False(shown("Play"));
		Assert.True(shown("Price"));
		Assert.Equal("Top hat", GameObject.Find("DisplayName").GetComponent<UILabel>().text);
		// Two photoTouched taps leave the menu and return to it without changing the tab; after
		// switching to the character tab, it returns on Ginger with Play shown.
		tap(play, "photoTouched", "photoTouched");
		Assert.False(shown("Play"));
		Assert.Equal("Top hat", GameObject.Find("DisplayName").GetComponent<UILabel>().text);
		tap(play, "radioButtonChooseCharacter", "photoTouched", "photoTouched");
		Assert.True(shown("Play"));
		Assert.Equal("Ginger", GameObject.Find("DisplayName").GetComponent<UILabel>().text);
	}

	[Fact]
	public void playOpensTheFirstHouseLevelUntilPlayedThenTheMap()
	{
		Play play = customize();
		// Hat tab at Cap (hat 0, owned); Play saves it and, since the house has not been played,
		// loads the house level.
		tap(play, "radioButtonChooseHat", "changeItemNext");
		Assert.Contains("scene Loading", play.run("tap CharacterCustomization play", "wait 0.04"));
		Assert.Equal(house.makeString(), Levels.Instance.getActiveLevel().makeString());
		Assert.Equal(0, PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Hat));

		// Once map() marks the house as played, Play lands on ChooseLevel instead.
		play = map();
		Assert.Equal("ChooseLevel", Application.loadedLevelName);
	}

	[Fact]
	public void mapButtonsShowStarsGlowPulseAndGreyedLocks()
	{
		Play play = map();
		// Only the output after the last ChooseLevel scene line is searched, so sprites reported
		// by earlier screens cannot match.
		string screen = play.all.Substring(play.all.LastIndexOf("scene ChooseLevel"));
		Assert.Contains("sprite HouseButton: cat_sim_levels_circle_glow_half_blue", screen);
		Assert.Contains("sprite AtticNumber: cat_sim_levels_2_g", screen);
		Assert.Contains("sprite GardenIcon: cat_sim_levels_garden_g", screen);
		Assert.DoesNotContain("HouseIcon", screen);
		// With the house at 2 stars and the attic locked, Star2 is lit but not Star3, the attic
		// shows no star, and the house button has the glow sprite with no animation.
		Assert.True(sprite("HouseButton/Stars/Star2"));
		Assert.False(sprite("HouseButton/Stars/Star3") || sprite("AtticButton/Stars/Star1"));
		Assert.Null(GameObject.Find("HouseButton").GetComponent<Animation>());
		Assert.Equal("cat_sim_levels_circle_glow_half_blue", GameObject.Find("HouseButton").GetComponent<UIButton>().normalSprite);

		// Unlocking the attic gives its button the glow sprite, drops its number sprite and plays
		// the pulse animation.
		play = map(0, true);
		screen = play.all.Substring(play.all.LastIndexOf("scene ChooseLevel"));
		Assert.Contains("sprite AtticButton: cat_sim_levels_circle_glow_half_blue", screen);
		Assert.DoesNotContain("AtticNumber", screen);
		Assert.True(GameObject.Find("AtticButton").GetComponent<Animation>().IsPlaying("pulse"));
	}

	[Fact]
	public void lockedLevelPopupBuysAsGemsAllowAndClosingRestoresTheMap()
	{
		// 19 gems, one short of the attic's 20.
		Play play = map(19);
		string popup = play.run("tap AtticButton OnClick");
		Assert.Contains("panel Background shown", popup);
		Assert.Contains("panel UnlockPanel shown", popup);
		Assert.Contains("sprite RequiredNumber: cat_sim_levels_1", popup);
		Assert.Contains("label UnlockName: Attic", popup);
		Assert.Contains("label UnlockCost: 20", popup);
		Assert.True(shown("PictureHouse2Floor1"));
		Assert.False(shown("PictureHouse1"));
		Assert.True(sprite("IconHouse") && !sprite("IconFloor1"));
		// While the popup is open the back button's collider is off; neither tapping it nor
		// unlocking with 19 gems loads a scene or spends gems.
		Assert.False(GameObject.Find("BackButton").GetComponent<Collider>().enabled);
		Assert.DoesNotContain("scene", play.run("tap BackButton OnClick", "tap UnlockButton OnClick", "wait 0.1"));
		Assert.Equal(19, PrefsKeysMain.getGems());
		Assert.False(PrefsKeys.getLevelKeyBool(attic, PrefsKeys.LevelKey.Unlocked));

		// Closing hides the popup and its background and turns the map's colliders back on.
		string closed = play.run("tap ChooseLevelController closeUnlockLevelPopup");
		Assert.Contains("panel Background hidden", closed);
		Assert.Contains("panel UnlockPanel hidden", closed);
		Assert.True(GameObject.Find("ShopButton").GetComponent<Collider>().enabled);

		// With 25 gems the unlock leaves 25 - 20 = 5, counts 20 spent, marks the attic purchased
		// and unlocked in Levels, and makes it the active level.
		PrefsKeysMain.setGems(25);
		Assert.Contains("scene Loading", play.run("tap AtticButton OnClick", "tap UnlockButton OnClick", "wait 0.04"));
		Assert.Equal(5, PrefsKeysMain.getGems());
		Assert.Equal(20, PlayerPrefs.GetInt("totalGemsSpent"));
		Assert.True(PrefsKeys.getLevelKeyBool(attic, PrefsKeys.LevelKey.Purchased));
		Assert.True(Levels.Instance.getLevelPrefs(attic).unlocked);
		Assert.Equal(attic.makeString(), Levels.Instance.getActiveLevel().makeString());
	}

	[Fact]
	public void mapOpensUnlockedLevelsTheStreetAndGoesBack()
	{
		Play play = map();
		Assert.Contains("scene Loading", play.run("tap HouseButton OnClick", "wait 0.04"));
		Assert.Equal(house.makeString(), Levels.Instance.getActiveLevel().makeString());

		play = map();
		Assert.Contains("scene Loading", play.run("tap StreetButton OnClick", "wait 0.04"));
		// The street button sets an active level of type Map rather than a house level.
		Assert.Equal(PrefsKeys.LevelType.Map, Levels.Instance.getActiveLevel().type);

		play = map();
		// The level info is closed before the back button is tapped.
		play.run("tap ChooseLevelController closeLevelInfo");
		Assert.Contains("scene CatCustomization", play.run("tap BackButton OnClick", "wait 0.04"));
	}

	[Theory]
	[InlineData("radioButtonChooseHat", "Cap", "Top hat", "Crown")]
	[InlineData("radioButtonChooseCollar", "Red collar", "Bell collar", "Gold collar")]
	[InlineData("radioButtonChooseGlasses", "Round glasses", "Sunglasses", "Monocle")]
	public void eachItemListShowsPriceOrPlayByLockStateAndArrowsAtItsEnds(string tab, string owned, string forGold, string forGems)
	{
		// Every tab's list runs none, an owned item (index 0), one for 100 gold, and one for 10
		// gems at its end.
		Play play = customize();
		Assert.Contains("label DisplayName: none", tap(play, tab));
		Assert.False(shown("LeftArrow"));
		Assert.Contains("label DisplayName: " + owned, tap(play, "changeItemNext"));
		// The owned item shows Play and the left arrow, not Price.
		Assert.True(shown("Play") && shown("LeftArrow") && !shown("Price"));

		string gold = tap(play, "changeItemNext");
		Assert.Contains("label DisplayName: " + forGold, gold);
		Assert.Contains("label PriceLabel: 100", gold);
		// The gold item shows the gold price sprite and no Play.
		Assert.True(sprite("PriceGold") && !sprite("PriceGems") && !shown("Play"));

		string gems = tap(play, "changeItemNext");
		Assert.Contains("label DisplayName: " + forGems, gems);
		Assert.Contains("label PriceLabel: 10", gems);
		Assert.Contains("panel RightArrow hidden", gems);
		Assert.True(sprite("PriceGems") && !sprite("PriceGold"));
		// Next at the end of the list leaves the display unchanged, so no DisplayName line is
		// reported.
		Assert.DoesNotContain("DisplayName", tap(play, "changeItemNext"));

		// Two steps back return to the owned item with Play; two more reach none, where the left
		// arrow hides and the right one shows.
		string back = tap(play, "changeItemPrevious", "changeItemPrevious");
		Assert.Contains("label DisplayName: " + owned, back);
		Assert.Contains("panel Play shown", back);
		Assert.Contains("label DisplayName: none", tap(play, "changeItemPrevious", "changeItemPrevious"));
		Assert.False(shown("LeftArrow"));
		Assert.True(shown("RightArrow"));
	}

	[Fact]
	public void settingsReceiversMapValuesToTheirControls()
	{
		Play play = menu();
		play.run("tap MainMenuController goToSettings", "wait 0.1");
		SettingsGUIReceiverParent quality = GameObject.Find("Quality").GetComponent<SettingsGUIReceiverParent>();
		UILabel qualityLabel = GameObject.Find("QualityField").GetComponent<UILabel>();
		// Out-of-range quality numbers are clamped: 7 shows High, -1 shows Low.
		quality.init(7);
		Assert.Equal("High", qualityLabel.text);
		quality.init(-1);
		Assert.Equal("Low", qualityLabel.text);
		// From "high", one switch wraps around to Low with floatValue 0.
		quality.init("high");
		play.run("tap QualityField switchTextFieldValue");
		Assert.Equal("Low", qualityLabel.text);
		Assert.Equal(0f, quality.floatValue);

		SettingsGUIReceiverParent sound = GameObject.Find("Sound").GetComponent<SettingsGUIReceiverParent>();
		UISlider slider = GameObject.Find("SoundSlider").GetComponent<UISlider>();
		// Values above 1 (1.5 and 2) are ignored, leaving the slider at 0.4; 0 is accepted.
		sound.init(0.4f);
		sound.init(1.5f);
		sound.init(2);
		Assert.Equal(0.4f, slider.value);
		sound.init(0);
		Assert.Equal(0f, slider.value);

		// The row stays inactive while its receiver, the Box child with a UIToggle and the
		// checkbox handler on onChange are added, and is switched on only once reverseCheckbox is
		// set.
		GameObject row = new GameObject("Row");
		row.SetActive(false);
		SettingsGUIReceiverParent replays = row.AddComponent<SettingsGUIReceiverParent>();
		GameObject box = new GameObject("Box");
		box.transform.parent = row.transform;
		UIToggle toggle = box.AddComponent<UIToggle>();
		toggle.onChange.Add(new EventDelegate(box.AddComponent<SettingsGUIReceiverCheckbox>(), "toggleCheckBox"));
		box.GetComponent<SettingsGUIReceiverCheckbox>().reverseCheckbox = true;
		row.SetActive(true);
		// With reverseCheckbox set, a value of 1 unchecks the toggle; a click checks it and gives
		// floatValue 0.
		replays.init(1);
		Assert.False(toggle.value);
		box.SendMessage("OnClick");
		Assert.True(toggle.value);
		Assert.Equal(0f, replays.floatValue);
		// "false" leaves the toggle checked, and so does 0.9; the next click gives floatValue 1.
		replays.init("false");
		Assert.True(toggle.value);
		replays.init(0.9f);
		Assert.True(toggle.value);
		box.SendMessage("OnClick");
		Assert.Equal(1f, replays.floatValue);
	}
}
