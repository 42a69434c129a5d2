/*
 * Scene-level game state singleton with three time-challenge flags on top of the shared base
 * flags. The getter finds or creates it the same way GCController does, but it does not call
 * DontDestroyOnLoad. A scene change therefore destroys it. The next access then sees Unity's null
 * for the destroyed object and searches again.
 */
using UnityEngine;

public class GameState : GameStateBase
{
	private static GameState instance;
	public bool timeChallenge = false;
	public bool timeChallengeFinished = false;
	public bool timeChallengeStarting = false; 

	public static GameState Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject gameState = GameObject.Find("GameState");
				if(gameState != null)
				{
					GameState tryGameState = gameState.GetComponent<GameState>();
					if(tryGameState != null)
					{
						instance = tryGameState;
					}
					else 
					{
						instance = gameState.AddComponent<GameState>();
					}
				}
				else
				{
					gameState = new GameObject("GameState");
					instance = gameState.AddComponent<GameState>();
				}
			}
			return instance;
		}
	}

	/// <summary>
	/// This overload takes a time-challenge flag and so does not hide the parameterless base
	/// StartState. Calling StartState() with no argument still reaches the base version and its
	/// warning.
	/// </summary>
	public void StartState (bool isTimeChallenge)
	{
		timeChallenge = isTimeChallenge;
		base.activeMainGameplay = false;
		base.initializedScene = false;
		base.cinematicAcive = false;
		base.pausedGame = false;
	}
}
