/*
 * Acts as a thin facade between GUI input and gameplay: movement, jumping, camera swipes and
 * attacks go to the MovementController, while pause, restart, menu, shop, unlock and share actions
 * go to the GameflowController. It holds no state of its own, so both references must be assigned
 * before any method is called.
 */
using UnityEngine;

public class InputController : MonoBehaviour 
{
    public MovementController moveController;
    public GameflowController gameflowController;
    
    public void move(Vector2 moveDirection)
    {
        moveController.tryToMove(moveDirection);
    }

    public void endMove(Vector2 moveDirection)
    {
        moveController.endMove(moveDirection);
    }

    public void jump()
    {
        moveController.tryToJump();
    }

    /// <summary>
    /// Swipes rotate the camera rather than moving the character; endSwipeWithValue finishes that
    /// rotation.
    /// </summary>
    public void processSwipe(Vector2 moveDirection)
    {
        moveController.rotateCamera(moveDirection);
    }

    public void endSwipeWithValue(Vector2 moveDirection)
    {
        moveController.endCameraRotation(moveDirection);
    }

    public void doubleJump()
    {
        moveController.tryToDoubleJump();
    }   

    public void attack1()
    {
        // attack runs first and its return value is passed straight to the GUI cooldown display.
        gameflowController.guiController.setAttackCooldown(moveController.attack());
    }

    public void pause()
    {
        gameflowController.pauseGame();
    }

    public void resume()
    {
        gameflowController.resumeGame();
    }

    public void togglePause()
    {
        // Toggles, where pause and resume set an explicit state.
        gameflowController.togglePause();
    }

    public void interactionPressed()
    {
        gameflowController.toggleInteraction();
    }

    public void playRecording()
    {
        gameflowController.playRecording();
    }

    public void restartGame()
    {
        gameflowController.restartLevel();
    }

    public void restartTimeChallenge()
    {
        gameflowController.restartTimeChallenge();
    }

    public void openDoors()
    {
        gameflowController.openDoors();
    }

    /// <summary>
    /// Passes the gem cost and level through unchanged.
    /// </summary>
    public void unlockLevel(int gemCost, LevelParams levelToUnlock)
    {
        gameflowController.unlockLevel(gemCost, levelToUnlock);
    }

    public void getTimeChallengeForThisLevel(LevelParams levelRequired)
    {
        gameflowController.getTimeChallengeForThisLevel(levelRequired);
    }

	public void FBPressed()
	{
		gameflowController.FBPressed();
	}

	public void TWPressed()
	{
		gameflowController.TWPressed();
	}

    public void exitToMenu()
    {
        gameflowController.exitToMenu();
    }

	public void openShop()
	{
		gameflowController.openShop();
	}
}
