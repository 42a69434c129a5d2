/*
 * Sets up the scene's player: spawns the character chosen by the saved Character selection, wires
 * its collision handler and the gameflow, then gives its stats to the stuff initializer before
 * initializing stuff.
 */
using UnityEngine;

public class ObjectInitializer : MonoBehaviour {

	
    public MainCharacterInitializer characterInit;
    public StuffInitializer stuffInitializer;

	GameflowController gameFlow;
	public void initializeScene(GameflowController gf)
	{
		this.gameFlow = gf;
		
		GameObject mainCharacter  = this.characterInit.InitializeCharacter(MainCharacters.Instance.characters[PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Character)]);
		mainCharacter.GetComponent<CollisionHandler>().moveController = this.gameFlow.moveController;
		this.gameFlow.setPlayerObject(mainCharacter);
		stuffInitializer.setPlayer(mainCharacter.GetComponent<CharacterStats>());
		this.stuffInitializer.initializeStuff();
	}
}
