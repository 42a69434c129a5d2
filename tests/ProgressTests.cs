/*
 * Checks that playing a level saves progress that outlasts the run. Each test builds a Play over a
 * fresh prefs folder, drives the game with typed lines, and reads the saved values back through
 * the prefs helpers. Several tests seed prefs, then call restart so the next run loads with them.
 * Restart quits and saves, which is how the tests show progress lasting into a second run. The
 * three static LevelParams serve as keys for the per-level values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ProgressTests
{
	/// <summary>
	/// House and attic differ only in the second argument, and garden only in the level type, so
	/// checks against them show that keys for different levels do not overlap.
	/// </summary>
	static readonly LevelParams house = new LevelParams(PrefsKeys.LevelType.House, 0, 0);
	static readonly LevelParams attic = new LevelParams(PrefsKeys.LevelType.House, 1, 0);
	static readonly LevelParams garden = new LevelParams(PrefsKeys.LevelType.Garden, 0, 0);

	/// <summary>
	/// Uses whole seconds of local time, the scale LastPlayedTime is compared in below.
	/// </summary>
	static long nowSeconds()
	{
		return DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
	}

	[Fact]
	public void openingALevelGoesThroughLoadingAndSavesItsStats()
	{
		Play play = new Play();
		// Marks the first launch as done so the menu flow does not detour into the tutorial.
		PrefsKeysMain.setFirstLaunch(false);
		// The path runs from the menu to customization to play, with a short wait after each tap
		// for the scene switch. The output must end at the Loading scene, before the level itself
		// appears.
		string shown = play.run("wait 2", "tap MainMenuController goToCatCustomization", "wait 0.1", "tap CharacterCustomization play", "wait 0.1");
		Assert.EndsWith("scene Loading", shown.TrimEnd());
		// Entering through play records a door-from of type Level, and no time challenge is active
		// yet.
		Assert.Equal(PrefsKeys.LevelType.Level, PrefsKeys.getDoorFrom().type);
		Assert.False(PrefsKeys.getTimeChallengeActiv());
		// The three-second wait covers the loading screen, after which the loading panel no longer
		// exists.
		Assert.Contains("scene House", play.run("wait 3"));
		Assert.Null(GameObject.Find("LoadingPanel"));
		Assert.True(PrefsKeys.getLevelKeyBool(house, PrefsKeys.LevelKey.Played));
		Assert.Equal(1, PrefsKeys.getLevelKeyInt(house, PrefsKeys.LevelKey.TotalPlayedCnt));
		// LastPlayedTime is stored as a string of seconds. The one-minute window allows for the
		// time the load took.
		Assert.InRange(long.Parse(PrefsKeys.getLevelKeyString(house, PrefsKeys.LevelKey.LastPlayedTime)), nowSeconds() - 60, nowSeconds());
		Assert.Equal(1, PrefsKeysMain.getLevelsLoaded(0));
		// After six seconds in the level and a pause, the stored play time is expected to fall
		// between 1.5 and 6 seconds.
		play.run("wait 6", "tap GuiBindings pausePressed");
		Assert.InRange(PrefsKeys.getLevelKeyFloat(house, PrefsKeys.LevelKey.TotalTimePlayed), 1.5f, 6f);

		// Goes back to the main menu, then through the level chooser, whose HouseButton loads
		// House through Loading again.
		shown = play.run("tap GuiBindings mainMenuPressed", "wait 0.1", "tap CharacterCustomization play", "wait 0.1", "tap HouseButton OnClick", "wait 3.1");
		Assert.Contains("scene ChooseLevel", shown);
		// Drops carriage returns so the exact line order matches whatever newline the output used.
		Assert.Contains("scene Loading\npanel LoadingPanel shown\nscene House", shown.Replace("\r", ""));
		// A second entry raises both the level's play count and the load counter for index 0 to 2.
		Assert.Equal(2, PrefsKeys.getLevelKeyInt(house, PrefsKeys.LevelKey.TotalPlayedCnt));
		Assert.Equal(2, PrefsKeysMain.getLevelsLoaded(0));
	}

	[Fact]
	public void aScorePaysTheRewardsItNewlyPassesAndProgressLastsIntoASecondRun()
	{
		// Seeds a record of 999 and one star, then restarts so the level loads with them.
		Play play = new Play("House");
		PrefsKeysMain.setFirstLaunch(false);
		PrefsKeys.setLevelKeyInt(house, PrefsKeys.LevelKey.Record, 999);
		PrefsKeys.setLevelKeyInt(house, PrefsKeys.LevelKey.Stars, 1);
		play = play.restart("House");
		// Entering the activator and confirming the popup starts a time challenge, and 3.1 seconds
		// pass its countdown. The 1000 points added afterwards become the record once the
		// 121-second wait lets the challenge end.
		play.run("wait 5", "enter TimeChallengeActivator Player", "tap PopupController infoOkPressed", "wait 3.1");
		PointController.Instance.addPoints(1000);
		Assert.Contains("label RecordScore: 1000", play.run("wait 121"));
		// 1000 unlocks the attic; 500 (50 gold) was passed before, 2000 (5 gems) is not reached.
		Assert.True(PrefsKeys.getLevelKeyBool(attic, PrefsKeys.LevelKey.Unlocked));
		Assert.Equal(2, PrefsKeysMain.getGems());
		int gold = PrefsKeysMain.getGold();
		// Gold is only checked within a range. The value read is kept to compare with the HUD
		// after the next restart.
		Assert.InRange(gold, 67, 112);
		Assert.Equal(1, PrefsKeys.getTimeChallengesStarted());
		Assert.Equal(1, PrefsKeys.getTimeChallengesFinished());

		// A restart with no scene returns to the main menu, where the attic button shows its
		// half-glow sprite.
		play = play.restart();
		string shown = play.run("wait 2", "tap MainMenuController goToCatCustomization", "wait 0.1", "tap CharacterCustomization play", "wait 0.1");
		Assert.Contains("sprite AtticButton: cat_sim_levels_circle_glow_half_blue", shown);
		Assert.Equal(1000, Levels.Instance.getLevelPrefs(house).record);
		// The stars rise from the seeded 1 to 2 along with the new 1000 record.
		Assert.Equal(2, Levels.Instance.getLevelPrefs(house).stars);
		// The attic, already unlocked, opens without the unlock panel. Its HUD carries over the
		// gold and gems earned in the first run.
		shown = play.run("tap AtticButton OnClick", "wait 3.1");
		Assert.DoesNotContain("UnlockPanel", shown);
		Assert.Contains("scene Attic", shown);
		Assert.Contains("label GoldLabel: " + gold, shown);
		Assert.Contains("label GemsLabel: 2", shown);
	}

	[Fact]
	public void aLevelLeftForTheMenusIsNoDoorTheNextLevelIsEnteredBy()
	{
		Play play = new Play("Attic");
		// Even though the run starts in Attic, the next play goes to House, and the door-from is
		// Level rather than the level just left.
		Assert.Contains("scene House", play.run("wait 0.1", "tap GuiBindings mainMenuPressed", "wait 0.1", "tap CharacterCustomization play", "wait 3.1"));
		Assert.Equal(PrefsKeys.LevelType.Level, PrefsKeys.getDoorFrom().type);
	}

	[Fact]
	public void unlockRequirementsAreFoundOnlyForALevelAnotherLevelRewards()
	{
		// The Play is needed only for its reset engine and prefs folder.
		new Play();
		LevelUnlockRequirments found;
		// The attic's requirements name the house as the rewarding level, at 1000 points and 2
		// stars.
		Assert.True(Levels.Instance.findUnlockRequirements(attic, out found));
		Assert.Equal(house.makeString(), found.level.makeString());
		Assert.Equal(1000, found.points);
		Assert.Equal(2, found.stars);
		// For the house itself the lookup returns false, yet still fills found with the house and
		// zero points.
		Assert.False(Levels.Instance.findUnlockRequirements(house, out found));
		Assert.Equal(house.makeString(), found.level.makeString());
		Assert.Equal(0, found.points);
	}

	/// <summary>
	/// Each case lists the thresholds in (oldRecord, score]. From 0 to 499 there are none, and 0 to
	/// 500 gives 500. From 499 to 1000 gives 500 and 1000. From 500 to 999 gives none, since 500
	/// was already passed and 1000 is not reached.
	/// </summary>
	[Theory]
	[InlineData(0, 499, "")]
	[InlineData(0, 500, "500")]
	[InlineData(499, 1000, "500 1000")]
	[InlineData(500, 999, "")]
	public void rewardsFromAScoreAreThoseOverTheOldRecordUpToTheScore(int oldRecord, int score, string expected)
	{
		new Play();
		List<string> points = Levels.Instance.getRewardsFromScore(oldRecord, score, house).ConvertAll(r => r.pointsRequired.ToString());
		Assert.Equal(expected, string.Join(" ", points));
	}

	[Fact]
	public void keysAreKeptApartPerLevelPerItemTypeAndPerCounter()
	{
		new Play();
		PrefsKeys.setLevelKeyInt(house, PrefsKeys.LevelKey.Record, 700);
		// A record set for house reads 0 for a level that differs in any one of its three parts,
		// and for another key of the same level.
		Assert.Equal(0, PrefsKeys.getLevelKeyInt(attic, PrefsKeys.LevelKey.Record));
		Assert.Equal(0, PrefsKeys.getLevelKeyInt(new LevelParams(PrefsKeys.LevelType.House, 0, 1), PrefsKeys.LevelKey.Record));
		Assert.Equal(0, PrefsKeys.getLevelKeyInt(garden, PrefsKeys.LevelKey.Record));
		Assert.Equal(0, PrefsKeys.getLevelKeyInt(house, PrefsKeys.LevelKey.Stars));

		// Purchased set for hat 1 leaves another item type, another index and another key false.
		PrefsKeys.saveStuffKey(PrefsKeys.StuffType.Hat, 1, PrefsKeys.StuffKey.Purchased, true);
		Assert.False(PrefsKeys.getStuffParam(PrefsKeys.StuffType.Collar, 1, PrefsKeys.StuffKey.Purchased));
		Assert.False(PrefsKeys.getStuffParam(PrefsKeys.StuffType.Hat, 2, PrefsKeys.StuffKey.Purchased));
		Assert.False(PrefsKeys.getStuffParam(PrefsKeys.StuffType.Hat, 1, PrefsKeys.StuffKey.Unlocked));
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Character, 2);
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Hat, 1);
		// After Character 2 and then Hat 1 are selected, the Cat selection is expected to read 2,
		// the Character value.
		Assert.Equal(2, PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Cat, 0));

		PrefsKeys.setDoorDisplayed(house, attic, true);
		// Door display is kept per direction: house to attic does not set attic to house.
		Assert.False(PrefsKeys.getDoorDisplayed(attic, house));

		// Each counter keeps its own total.
		GeneralStatsCounter.Instance.addTimeChallengesStarted(1);
		GeneralStatsCounter.Instance.addTimeChallengesFinished(2);
		Assert.Equal(1, PrefsKeys.getTimeChallengesStarted());
		Assert.Equal(2, PrefsKeys.getTimeChallengesFinished());
	}
}
