/*
 * Receives GUI button callbacks and forwards each to the InputController, mostly one call per
 * button; only the jump button keeps state, turning two presses within doubleJumpTime seconds into
 * a double jump.
 */
using UnityEngine;

public class GuiBindings : MonoBehaviour 
{
    public InputController inputController;

    public bool doubleJumpEnabled = true;
    public float doubleJumpTime = 0.3f;

    /// <summary>
    /// Time of the last plain jump; -50 is far enough in the past that the first press after start
    /// is never read as a double jump.
    /// </summary>
    private float lastJumpTime = -50.0f;
    
    public void jumpPressed()
    {
        if (doubleJumpEnabled)
        {
            float currentTime = Time.time;

            // Example with doubleJumpTime 0.3: a jump at 10.0 stores 10.0, and a press at 10.2
            // gives 0.2, so it double-jumps.
            if (currentTime - lastJumpTime < doubleJumpTime)
            {
                inputController.doubleJump();

                // Resetting here makes a third quick press start a new plain jump instead of
                // another double jump.
                lastJumpTime = -50.0f;
            }
            else
            {
                lastJumpTime = currentTime;

                inputController.jump();
            }
        }
        else
        {
            inputController.jump();
        }
    }

    public void pausePressed()
    {
        inputController.pause();
    }

	public void shopPressed()
	{
	}

    public void interactionPressed()
    {
        inputController.interactionPressed();
    }

    public void hitPressed()
    {        
        inputController.attack1();
    }

    public void resumePressed()
    {        
        inputController.resume();
    }

    public void restartPressed()
    {        
        inputController.restartGame();
    }

    public void restartTimeChallengePressed()
    {
        inputController.restartTimeChallenge();
    }

    public void everyplayPressed()
    {
        inputController.playRecording();
    }

    public void mainMenuPressed()
    {
        inputController.exitToMenu();
    }

	public void mainMenuPressedWithForceCharacterUpgrade()
	{
		// Sets both upgrade flags before the exit call, unlike mainMenuPressed.
		PrefsKeys.setForceingCharacterUpgrade(true);
		PrefsKeys.setTimeToUpgradeShown(true);
		inputController.exitToMenu();
	}

    public void doorsPressed()
    {
        inputController.openDoors();
    }

    public void unlockLevelPressed(int gemCost, LevelParams levelToUnlock)
    {
        inputController.unlockLevel(gemCost, levelToUnlock);
    }

    public void getTimeChallengeForThisLevel(LevelParams levelRequired)
    {
        inputController.getTimeChallengeForThisLevel(levelRequired);
    }

	public void FBPressed()
	{
		inputController.FBPressed();
	}

	public void TWPressed()
	{
		inputController.TWPressed();
	}
}
