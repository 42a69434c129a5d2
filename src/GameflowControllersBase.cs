/*
 * Provides a MonoBehaviour base class whose methods mostly just log a warning saying the real
 * behaviour belongs in the derived controller. Only formatTime and togglePause do any work, and
 * togglePause here calls this class's own pauseGame and resumeGame, which only log. None of the
 * members is virtual, so a same-named member in a subclass hides rather than overrides it. Which
 * version runs therefore depends on the compile-time type of the reference used for the call;
 * pauseTime here reports pausing as refused.
 */
using UnityEngine;

public class GameflowControllersBase : MonoBehaviour
{

    /// <summary>
    /// When a scene uses this class directly, this Start only logs, so no game state is set up and
    /// nothing is scheduled.
    /// </summary>
    private void Start()
    {
        Debug.LogWarning("GamefloController.Start() function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should initialize proper GameState and invoke start of the game"); 
    }

    public void setPlayerObject(GameObject go)
    {
        Debug.LogWarning("GameflowController.setPlayerObject function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should set active player's object components in proper controllers"); 
    }

    public void startTimer()
    {
        Debug.LogWarning("GameflowController. startTimer() function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should start countdown"); 
    }

    private void countTime()
    {
        Debug.LogWarning("GameflowController. countTime() function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should count time down to make time challenges work"); 
    }

    /// <summary>
    /// Uses the same mm:ss formatting as the derived class: 59 gives "00:59" and 60 gives "01:00".
    /// </summary>
    private static string formatTime(float time)
    {

        int minutes = (int)time / 60;
        time %= 60;
        int secounds = (int)time;
        string formatedTime = minutes.ToString("00") + ":" + secounds.ToString("00");

        return formatedTime;
    }

    public void TimeOver()
    {

        Debug.LogWarning("GameflowController. TimeOver() function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should process the end of time challenge"); 
    }

    public void endTimeChallenge()
    {

        Debug.LogWarning("GameflowController. endTimeChallenge() function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should process completion of time challenge to make timeChallengesWork"); 
    }

    /// <summary>
    /// Calls this class's logging pauseGame and resumeGame, not any hiding versions in a subclass.
    /// </summary>
    public void togglePause()
    {
        if (GameState.Instance.pausedGame)
        {
            resumeGame();
        }
        else
        {
            pauseGame();
        }
    }

    public void pauseGame()
    {
        Debug.LogWarning("GameflowController.pauseGame() function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should pause the game and change GameState"); 

    }

    private bool pauseTime()
    {
        Debug.LogWarning("GameflowController. pauseTime() function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should pause the time and save stats"); 
        // Returning false makes callers written against this class skip their pause UI.
        return false;
    }
    private void hideHud()
    {
        Debug.LogWarning("GameflowController.hideHud() function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should hide hud"); 
    }
    public void resumeGame()
    {

        Debug.LogWarning("GameflowController. resumeGame() function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should resume game, restore time and show proper hud or other GUI stuff"); 

    }

    /// <summary>
    /// Only logs, so with this version no initialization is scheduled and the scene never reaches
    /// the initialized state.
    /// </summary>
    public void invokeInitializationSaved(float timeToInitialize)
    {
        Debug.LogWarning("GameflowController.invokeInitializationSaved() function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should invoke scene initialization that changes GameState"); 

    }

    public void invokeGameStart(float timeToStartGame)
    {
        Debug.LogWarning("GameflowController. invokeGameStart() function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should invoke game start after specified time");     
    }

    public void actualGameStart()
    {
        Debug.LogWarning("GameflowController. actualGameStart function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should start the game");
    }

    private void actualSceneInitialized()
    {
        Debug.LogWarning("GameflowController. actualSceneInitialized function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should save that the scene has been initialized and allowed movement"); 
    }

    public void timeChallengeActivatorEntered()
    {
        Debug.LogWarning("GameflowController. timeChallengeActivatorEntered function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should process what happend when player enters time challenge trigger"); 
    }

     public void startTimeChallengeCount()
    {
        Debug.LogWarning("GameflowController.startTimeChallengeCount function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should start time challenge timer"); 
    }

    public void reactivateTimeChallengeActivator(float timeToActivate)
    {
        Debug.LogWarning("GameflowController.reactivateTimeChallengeActivator() function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should be created to make time challenge work"); 
    }

    public void reactivateTC()
    {
        Debug.LogWarning("GameflowController.reactivateTC() function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should reactivate time cahllenge object on the scene"); 
    }

    public void startTimeChallenge()
    {
        Debug.LogWarning("GameflowController.startTimeChallenge() function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should startTimeChallenge"); 
    }

    private void sendEmptyStringsAfterCountdown()
    {
        Debug.LogWarning("GameflowController.sendEmptyStringsAfterCountdown() function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should sent empty string after countdown to hide label"); 
    }

    public void toggleInteraction()
    {
        Debug.LogWarning("GameflowController. toggleInteraction function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It should be used to activate and desactivate interaction"); 
    }

    /// <summary>
    /// Lacks the titleOnly, callback and argument parameters of the derived showInfoPopup, so calls
    /// passing those can bind only to the derived method.
    /// </summary>
    public void showInfoPopup(PopupInfo.infoPopupCloseType closeType, string text, PopupInfo.infoPopupPictureType picture, int priority = 50)
    {
        Debug.LogWarning("GameflowController. showInfoPopup function not set, using parent method which does nothing.To make this method work create it in GameFlowController. It shouldshow info popup"); 
    }

}
