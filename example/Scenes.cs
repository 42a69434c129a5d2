using UnityEngine;

/// <summary>
/// Builds each scene the game loads by name, with the objects and inspector values the scripts look up.
/// The scenes of each part of the game are built in the other Scenes.*.cs files.
/// </summary>
public static partial class Scenes
{
	public const string entry = "Entry";

	public static void build(string name)
	{
		EngineHost.Output.WriteLine("scene " + name);
		GameData.ensurePersistent();
		switch (name)
		{
			case entry:
				Build.obj<SplashScreenOnlyLoading>("SplashScreenOnlyLoading");
				break;
			case "Splashscreen":
				Build.obj<SplashScreen>("SplashScreen");
				break;
			case "SecondSplashscreen":
				Build.obj<SecondSplashScreen>("SecondSplashScreen").initializer = Build.obj<PrefsInitializer>("PrefsInitializer");
				break;
			case "MainMenu":
				buildMainMenu();
				break;
			case "Settings":
				buildSettings();
				break;
			case "CatCustomization":
				buildCatCustomization();
				break;
			case "ChooseLevel":
				buildChooseLevel();
				break;
			case "Loading":
				buildLoading();
				break;
			case "GUI test":
				buildGuiTest();
				break;
			default:
				LevelData level = GameData.levelByScene(name);
				if (level != null)
					buildLevel(level);
				else
					EngineHost.Output.WriteLine("no such scene " + name);
				break;
		}
	}

	static partial void buildMainMenu();
	static partial void buildSettings();
	static partial void buildCatCustomization();
	static partial void buildChooseLevel();
	static partial void buildLoading();
	static partial void buildGuiTest();
	static partial void buildLevel(LevelData level);
	// One of each level prop, added to every level scene by buildLevel.
	static partial void buildProps(LevelData level);
}
