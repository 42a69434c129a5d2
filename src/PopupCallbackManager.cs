using UnityEngine;

/// <summary>
/// What the Ok or Yes button of a popup does. Each method takes the args given with the popup:
/// a GameflowController, after a LevelParams when a level is to open.
/// </summary>
public static class PopupCallbackManager
{
	public delegate void popupCallbackMethod(params object[] args);

	public static void startTimeChallenge(params object[] args)
	{
		((GameflowController)args[0]).startTimeChallengeCount();
	}

	public static void abortTimeChallenge(params object[] args)
	{
		((GameflowController)args[0]).actualExitToMenu();
	}

	public static void doorAbortTimeChallenge(params object[] args)
	{
		((GameflowController)args[0]).openDoorLevel();
	}

	public static void openLevel(params object[] args)
	{
		((GameflowController)args[1]).openLevel((LevelParams)args[0]);
	}

	public static void openLevelWithTimeChallenge(params object[] args)
	{
		((GameflowController)args[1]).openLevel((LevelParams)args[0], true);
	}

	public static void ratemeYesClicked(params object[] args)
	{
		RaterController.raterYesClicked();
	}

	public static void openFullVersionURL(params object[] args)
	{
		Application.OpenURL(GlobalURLs.FULL_GAME_LINK);
	}
}
