/*
 * Runs the in-game tutorial as a step counter. Each step hides the HUD, reveals one control with a
 * localized tip, then waits for nextState, which is called from outside or by a timed auto-skip.
 * The scene object named TutorialSingleton is found lazily. setGameFlowController must be called
 * before the first step, because the steps use the GUI and game-flow controllers. The last step
 * marks the tutorial finished, hands control to actualGameStart and destroys the object.
 */
using UnityEngine;
using System.Collections;

public class TutorialSingleton : MonoBehaviour
{
	private const float AUTO_SKIP_AFTER = 5.0f;
	
	private const int SHOW_JOYSTICK = 1;
	private const int SHOW_JUMP_BUTTON = 2;
	private const int SHOW_SCRATCH_BUTTON = 3;
	private const int SHOW_INTERACTION = 4;
	private const int TIME_CHALLENGE_TUTORIAL = 5;
	private const int TUTORIAL_END = 6;
	
	
	public PanelAnimationInfo tutorialInfoBoxAnimation;
	public UILabel TutorialText;
	public UISprite BlackBackground;
	public Collider TouchLayer;
	public Renderer clockRenderer;
	
	public Transform TutorialTipPosition;
	
	
	//The instance
	public static TutorialSingleton instance = null;
	//When something asks for the instance - if no instance, make one, else return the current instance
	public static TutorialSingleton Instance
	{
		get
		{		
			// The finished flag is static, so once the tutorial ends every later lookup returns
			// null, even in a new scene.
			if (tutorialFinished)
				return null;
			
			if(instance == null)
			{
				GameObject go = GameObject.Find("TutorialSingleton");
				if (go != null)
				{
					TutorialSingleton ts = go.GetComponent<TutorialSingleton>();
					if (ts != null)
						instance = ts;
				}
			}
			
			return instance;
		}
	}
	
	
	private static bool tutorialFinished = false;
	
	private int currentState = 0;
	private GameGUIController guiController;
	private GameflowController gameFlow;
	
	public void setGameFlowController(GameflowController gameFlow)
	{
		this.gameFlow = gameFlow;
		guiController = gameFlow.guiController;
	}
	
	public void nextState()
	{
		tutorialInfoBoxAnimation.Animate(false);
		
		BlackBackground.enabled = true;
		
		showNextState();
		
		// The counter advances after the step is shown, so showNextState always sees the step
		// being entered.
		currentState++;
	}
	
	private IEnumerator startTutorial()
	{
		float startTime = Time.realtimeSinceStartup;

		// Real time ignores Time.timeScale, so this 0.3 s delay still passes while the game is
		// paused.
		while (Time.realtimeSinceStartup < startTime + 0.3f)
		{
			yield return null;
		}
		
		showNextState();
		
		currentState++;
	}
	
	private void showNextState()
	{
		guiController.hideHud();
		
		// Trace from nextState at 0: the joystick tip appears and the counter becomes 1. After 0.3
		// s, startTutorial shows step 1 and sets the counter to 2.
		if (currentState == 0)
		{
			SoundManager.PlaySFX("tip");
			
			TutorialText.text = Localization.Get("tutorial joystick");
			tutorialInfoBoxAnimation.Animate(true);

			StartCoroutine("startTutorial");
		}
		else
		{
			// Cancels any pending timer, so an early manual advance cannot leave an old timer to
			// skip the next step.
			StopCoroutine("autoSkip");
			TouchLayer.enabled = true;
			
			switch (currentState)
			{
			case SHOW_JOYSTICK:
				StartCoroutine("autoSkip", AUTO_SKIP_AFTER);
				
				TutorialTipPosition.localPosition = Vector3.zero;
				
				guiController.showJoystick();
				break;
			case SHOW_JUMP_BUTTON:
				StartCoroutine("autoSkip", AUTO_SKIP_AFTER);
				
				TutorialTipPosition.localPosition = Vector3.zero;
				
				SoundManager.PlaySFX("tip");
				
				TutorialText.text = Localization.Get("tutorial jump button");
				guiController.showJump();
				break;
			case SHOW_SCRATCH_BUTTON:
				StartCoroutine("autoSkip", AUTO_SKIP_AFTER);
				
				TutorialTipPosition.localPosition = Vector3.zero;
				
				SoundManager.PlaySFX("tip");
				
				guiController.showScratch();
				TutorialText.text = Localization.Get("tutorial scratch button");
				break;
			case SHOW_INTERACTION:
				StartCoroutine("autoSkip", AUTO_SKIP_AFTER);
				
				TutorialTipPosition.localPosition = new Vector3(-60, 0, 0);
				
				SoundManager.PlaySFX("tip");
				
				guiController.showInteraction();
				TutorialText.text = Localization.Get("tutorial interaction");
				break;
			case TIME_CHALLENGE_TUTORIAL:
				// The time challenge tip stays up for 15 s instead of 5.
				StartCoroutine("autoSkip", 15.0f);
				
				TutorialTipPosition.localPosition = new Vector3(-60, 0, 0);
				
				SoundManager.PlaySFX("tip");
				
				clockRenderer.enabled = true;
				TutorialText.text = Localization.Get("tutorial time challenge");
				break;
			case TUTORIAL_END:
				tutorialFinished = true;
				
				clockRenderer.enabled = false;
				BlackBackground.enabled = false;
				TouchLayer.enabled = false;
				
				gameFlow.actualGameStart();
				Destroy(gameObject);
				// Returns before the info box animation, so the box stays hidden after nextState
				// closed it.
				return;
			}
			
			tutorialInfoBoxAnimation.Animate(true);
		}
	}
	
	private IEnumerator autoSkip(float skipAfter)
	{
		float startTime = Time.realtimeSinceStartup;
					
		while (Time.realtimeSinceStartup < startTime + skipAfter)
		{
			yield return null;
		}
		
		nextState();
	}
}
