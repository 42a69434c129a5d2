/// <summary>
/// Central table of the scene names passed to Application.LoadLevel; each name must match a scene
/// in the build, because loading is by name.
/// </summary>
public static class SceneManager
{
	public static string splashScreen = "Splashscreen";
	public static string secondSplashScreen = "SecondSplashscreen";
	public static string mainMenu = "MainMenu";
	public static string loading = "Loading";
	public static string catCustomization = "CatCustomization";
	public static string chooseLevel3D = "ChooseLevel3D";
	public static string chooseLevel = "ChooseLevel";
	public static string settings = "Settings";
}
