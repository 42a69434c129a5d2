/*
 * Runs one xUnit test through a first launch and a restart, checking the splash-to-menu scene
 * order, the launch count, that only the first house level starts unlocked, and that a changed
 * music volume persists.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	static readonly LevelParams house = new LevelParams(PrefsKeys.LevelType.House, 0, 0);
	static readonly LevelParams attic = new LevelParams(PrefsKeys.LevelType.House, 1, 0);

	[Fact]
	public void firstRunWritesDefaultsOnceAndEachRunCountsALaunch()
	{
		Play play = new Play();
		// Carriage returns are stripped so the newline-joined scene order matches whatever line
		// endings the output uses.
		Assert.Contains("scene Splashscreen\nscene SecondSplashscreen\nscene MainMenu", play.run("wait 2").Replace("\r", ""));
		Assert.Equal(1, PlayerPrefs.GetInt("launchCnt"));
		Assert.True(PrefsKeys.getLevelKeyBool(house, PrefsKeys.LevelKey.Unlocked));
		Assert.False(PrefsKeys.getLevelKeyBool(attic, PrefsKeys.LevelKey.Unlocked));
		Assert.Equal(1f, PrefsKeysMain.getMusicVolume(0f));
		PrefsKeysMain.setMusicVolume(0.5f);

		play = play.restart();
		play.run("wait 2");
		Assert.Equal(2, PlayerPrefs.GetInt("launchCnt"));
		Assert.Equal(0.5f, PrefsKeysMain.getMusicVolume(0f));
		Assert.True(Levels.Instance.getLevelPrefs(house).unlocked);
	}
}
