/*
 * Holds four gameplay flags shared by GameState. Its StartState resets all four to false and logs
 * a warning that the subclass should supply its own start logic.
 */
using UnityEngine;

public class GameStateBase : MonoBehaviour
{
	public bool pausedGame = false;
	public bool activeMainGameplay = false;
	public bool initializedScene = false;
	public bool cinematicAcive = false;

	public void StartState()
	{
		Debug.LogWarning("GameStateBase: using base class StartState - yu should write it in GameState to customize game start behaviour");
		activeMainGameplay = false;
		initializedScene = false;
		cinematicAcive = false;
		pausedGame = false;
	}
}
