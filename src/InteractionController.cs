/*
 * Holds at most one current interaction and drives the UI and game state around it. setPlayer
 * caches the player's components. setActiveInteraction then accepts an interaction whose type the
 * player's stats allow, and either starts it at once or offers a button. startActiveInteraction
 * shows starting text, may enter cinematic state and freeze the player's rigidbody, then hands
 * control to the interaction. stopActiveInteraction shows completion text and points, leaves
 * cinematic state and clears the slot. The controller is reached through a singleton that is found
 * or created on first use.
 */
using UnityEngine;
using System;
using WellFired;

public class InteractionController : MonoBehaviour
{
	public enum InteractionType
	{
		start, bath, bird, cat, dog, eat, human, laser, mouse, door, poo, scratch, sleep, turn_on
	}
	
	private static InteractionController instance;
	
	private bool interactionButtonVisible;
	public Interaction activeInteraction;
	private InteractionStats interactionStats;
	private InteractionAnimationManager interactionAnimationManager;
	
	private Transform playerTransform;
	private Rigidbody playerRigidbody;
	
	public GameGUIController guiController;
	public MovementController moveController;
	public GameflowController gameflow;
	
	private int playerLayer;
	private bool interactionActive;
	
	public static InteractionController Instance
	{
		get
		{
			// Unity's overloaded null check also treats a destroyed instance as missing, so the
			// search runs again. It reuses the component on the object named
			// InteractionController, adds one to that object, or creates the object.
			if (!instance) {
				GameObject findInteractionController = GameObject.Find("InteractionController");
				
				if (findInteractionController)
				{
					InteractionController findInstance = findInteractionController.GetComponent<InteractionController>();
					if (findInstance != null) {
						instance = findInstance; 
					}
					else
					{
						instance = findInteractionController.AddComponent<InteractionController>();
					}
				}
				else
				{
					findInteractionController = new GameObject("InteractionController");
					instance = findInteractionController.AddComponent<InteractionController>();
				}
				
			}
			return instance;
		}
	}
	
	/// <summary>
	/// Must run before setActiveInteraction, which reads interactionStats; the cached parts are
	/// exposed through the properties below, which sequencer events such as EndAllAnimations read.
	/// </summary>
	public void setPlayer(GameObject playerObject)
	{
		interactionStats = playerObject.GetComponent<InteractionStats>();
		interactionAnimationManager = playerObject.GetComponent<InteractionAnimationManager>();
		
		playerRigidbody = playerObject.rigidbody;
		playerTransform = playerObject.transform;
		
		playerLayer = playerObject.layer;

	}
	
	public void setActiveInteraction(Interaction newInteraction, bool showButton)
	{
		// A new offer is dropped, not queued, while one is held; the slot clears only through
		// desactivateInteraction or stopActiveInteraction.
		if (activeInteraction != null)
		{
			return;
		}
		
		if (interactionStats.interactionsAvailable.Contains(newInteraction.type))
		{
			activeInteraction = newInteraction;
			
			// An automatic interaction starts at once with no button. Otherwise the interaction is
			// still held, but the button appears only when showButton is true.
			if (newInteraction.startAutomatically)
			{
				startActiveInteraction();
			}
			else if (showButton)
			{
				guiController.setInteraction(newInteraction.type);
				guiController.showInteraction(true);
				interactionButtonVisible = true;
			}
		}
	}
	
	public void desactivateInteraction(Interaction newInteraction)
	{
		// Matches by type, not by object, so another interaction of the same type also clears the
		// slot.
		if (activeInteraction != null && newInteraction.type == activeInteraction.type)
		{
			activeInteraction = null;
			guiController.showInteraction(false);
			interactionButtonVisible = false;
		}
	}
	
	public void startActiveInteraction()
	{
		if (activeInteraction == null)
		{
			return;
		}
		
		if (activeInteraction.startingText != null && activeInteraction.startingText != string.Empty) {
			// The same flag also picks the tip form for completedText in stopActiveInteraction.
			if (activeInteraction.tipInsteadOfStartingText) {
				guiController.showTip(false, true, activeInteraction.startingText, 2f);
			}
			else {
				guiController.showCompletedComboLabel(activeInteraction.startingText, activeInteraction.startingTextColor);
			}
		}
		if (activeInteraction.changesStateToCinematic)
		{
			GameState.Instance.cinematicAcive = true;
			
			// The start interaction enters cinematic state but leaves the HUD as it is.
			if (activeInteraction.type != InteractionType.start)
			{
				guiController.showHud(false, GameState.Instance.timeChallenge);
			}
		}
		if (activeInteraction.freezePlayersRigidbody)
		{
			playerRigidbody.constraints = RigidbodyConstraints.FreezeAll;
		}
		
		interactionButtonVisible = false;
		guiController.showInteraction(false);
		interactionActive = true;
		activeInteraction.startInteraction();
	}
	
	/// <summary>
	/// Expects an interaction to be active, since activeInteraction is read here without a null
	/// check.
	/// </summary>
	public void stopActiveInteraction()
	{
		if (activeInteraction.completedText != null && activeInteraction.completedText != string.Empty)
		{
			if (activeInteraction.tipInsteadOfStartingText) {
				guiController.showTip(false, true, activeInteraction.completedText, 2f);
				if (activeInteraction.pointsForCompletion > 0) {
					// With 5 points, the tip shows completedText and the label shows " + 5".
					guiController.showCompletedComboLabel(" + " + activeInteraction.pointsForCompletion, activeInteraction.completedTextColor);
				}
			}
			else {
				if (activeInteraction.pointsForCompletion > 0) {
				    // E.g. text Done with 5 points gives "Done", a line break, then " + 5".
				    guiController.showCompletedComboLabel(activeInteraction.completedText + "\n + " + activeInteraction.pointsForCompletion, activeInteraction.completedTextColor);
				}
				else {
					guiController.showCompletedComboLabel(activeInteraction.completedText, activeInteraction.completedTextColor);
				}
			}
		}
		if (activeInteraction.changesStateToCinematic)
		{
			GameState.Instance.cinematicAcive = false;
			
			// Ending the start interaction switches movement to Walk instead of restoring the HUD
			// it never hid.
			if (activeInteraction.type == InteractionType.start)
			{
				MoveState.Instance.currentMoveState = MoveState.moveState.Walk;
			}
			else
			{
				guiController.showHud(true, GameState.Instance.timeChallenge);
			}
		}
		// endInteraction runs while activeInteraction still refers to it; only afterwards is the
		// slot cleared so a new offer can be accepted.
		activeInteraction.endInteraction();
		activeInteraction = null;
		interactionActive = false;
	}
	
	public static void SendCustomMessage(GameObject receiver_, string fn, GameObject sender)
    {
        // A null or empty method name sends nothing; DontRequireReceiver keeps Unity from logging
        // an error when no script on the receiver has that method.
        if (string.IsNullOrEmpty(fn))
        {
            return;
        }
        if (receiver_ != null)
        {
            receiver_.SendMessage(fn, sender, SendMessageOptions.DontRequireReceiver);
        }
    }
	
	public bool InteractionButtonVisible
	{
		get
		{
			return interactionButtonVisible;
		}
		set
		{
			interactionButtonVisible = value;
		}
	}
	
	public Transform PlayerTransform
	{
		get
		{
			return playerTransform;
		}
		set
		{
			playerTransform = value;
		}
	}
	
	public Rigidbody PlayerRigidbody
	{
		get
		{
			return playerRigidbody;
		}
		set
		{
			playerRigidbody = value;
		}
	}
	
	public int PlayerLayer
	{
		get
		{
			return playerLayer;
		}
		set
		{
			playerLayer = value;
		}
	}
	
	public InteractionStats InteractionStats
	{
		get
		{
			return interactionStats;
		}
		set
		{
			interactionStats = value;
		}
	}
	
	public InteractionAnimationManager InteractionAnimationManager
	{
		get
		{
			return interactionAnimationManager;
		}
		set
		{
			interactionAnimationManager = value;
		}
	}
	
	/// <summary>
	/// Read-only from outside: startActiveInteraction sets it and stopActiveInteraction clears it.
	/// </summary>
	public bool InteractionActive
	{
		get
		{
			return interactionActive;
		}
	}
}
