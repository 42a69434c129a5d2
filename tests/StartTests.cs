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
		Assert.Contains("scene Splashscreen\nscene SecondSplashscreen\nscene MainMenu", play.run("wait 2").Replace("\r", ""));
		Assert.Equal(1, PlayerPrefs.GetInt("launchCnt"));
		Assert.True(PrefsKeys.getLevelKeyBool(house, PrefsKeys.LevelKey.Unlocked));
		Assert.False(PrefsKeys.getLevelKeyBool(attic, PrefsKeys.LevelKey.Unlocked));
		Assert.Equal(-1, PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Hat, 0));
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Hat, 1);

		play = play.restart();
		play.run("wait 2");
		Assert.Equal(2, PlayerPrefs.GetInt("launchCnt"));
		Assert.Equal(1, PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Hat, 0));
		Assert.True(Levels.Instance.getLevelPrefs(house).unlocked);
	}
}
