/*
 * Tracks which door trigger the player is in and decides whether to show an interaction button or,
 * for a locked target level, an unlock popup that pauses the game. Doors components call
 * doorsEntered and doorsExit from their triggers, and GoToLevelData exposes the resolved target
 * level.
 */
using UnityEngine;

public class DoorController : MonoBehaviour
{
    public LayerMask playerLayer;
    public GameGUIController guiController;

    public Doors activeDoors;

    public LevelData goToLevelData;

    public void doorsEntered(Doors doors)
    {
        activeDoors = doors;
        goToLevelData = Levels.Instance.getLevelData(doors.levelToOpen);
        if (goToLevelData.levelPrefs.unlocked)
        {
            guiController.showDoorInteractionButton(true);
        }
        else
        {
            // The popup auto-shows on a first visit when autoDisplayFirstTime is set and on later
            // visits when autoDisplayNextTime is set; after a first-visit popup, saveDisplayed
            // makes the next visit follow autoDisplayNextTime.
            if ((doors.hasBeenDisplayed && doors.autoDisplayNextTime) || (!doors.hasBeenDisplayed && doors.autoDisplayFirstTime))
            {
                showUnlockPopup(activeDoors.levelToOpen);
                doors.saveDisplayed();
            }
            else
            {
                guiController.showDoorInteractionButton(true);
            }
        }
    }

    public void showUnlockPopup(LevelParams level)
    {
        LevelUnlockRequirments reqs = new LevelUnlockRequirments(activeDoors.levelToOpen, 0, 0);
        if (findUnlockRequirements(level, out reqs)) //all good, has enough stars && points
        {
            guiController.showDoorInteractionPopup(activeDoors.levelToOpen, reqs.level, reqs.stars);
            guiController.hideHud();
            // A tiny nonzero scale nearly freezes time-scaled updates while the popup is open.
            Time.timeScale = 0.0000001f;
            GameState.Instance.pausedGame = true;
        }
    }

    bool findUnlockRequirements(LevelParams levelToUnlock, out LevelUnlockRequirments unlockRequirements)
    {
        unlockRequirements = new LevelUnlockRequirments(levelToUnlock, 0, 0);
        if (Levels.Instance.findUnlockRequirements(levelToUnlock, out unlockRequirements))
        {
            return true;
        }
        return false;

    }

    public void doorsExit(Doors doors)
    {
        // Only the active doors clear the state, so leaving an older trigger after entering
        // another keeps the newer one.
        if (doors == activeDoors)
        {
            activeDoors = null;
            goToLevelData = null;
            guiController.showDoorInteractionButton(false);
        }
    }

    public LevelData GoToLevelData
    {
        get { return goToLevelData; }
    }


}
