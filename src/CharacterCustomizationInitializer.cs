/*
 * Builds a display copy of a character from the MainCharacters singleton under this object, with
 * its physics parts removed. Start picks the entry by characterNumber, and InitializeCharacter
 * spawns its prefab. It then applies this object's scale, the entry's walk stats and material, and
 * facing, and caches the stats and animation references that the getters return.
 */
using UnityEngine;

public class CharacterCustomizationInitializer : MonoBehaviour 
{
	public int characterNumber;
	
	CharacterStats stats;
	InteractionAnimationManager interactionAnimationManager;
	
	public float characterScale = 1f;
	public float yRotation = 180f;

	void Start () 
	{
		InitializeCharacter(MainCharacters.Instance.characters[characterNumber]);
	}

	
    public GameObject InitializeCharacter(CharacterData playerCharacter)
    {
		GameObject characterObject = null;

           characterObject = Instantiate(playerCharacter.characterPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            // DestroyImmediate removes the CollisionHandler at once instead of at the end of the
            // frame.
            DestroyImmediate(characterObject.GetComponent<CollisionHandler>());
            Destroy(characterObject.rigidbody);
            Destroy(characterObject.collider);


        // Parenting comes first so the scale and position below are local to this object; with
        // characterScale 2 the model is twice this object's size.
        characterObject.transform.parent = transform;
        characterObject.transform.localScale = Vector3.one * characterScale;

		//get references
        interactionAnimationManager = characterObject.GetComponent<InteractionAnimationManager>();
        stats = characterObject.GetComponent<CharacterStats>();
        stats.walkStats.data = playerCharacter.stats;
        stats.characterRenderer.material = playerCharacter.material;

        characterObject.transform.rotation = Quaternion.Euler(0, yRotation, 0); // head straight on
        characterObject.transform.localPosition = Vector3.zero;
        characterObject.name = "character";
		
        return characterObject;
    }
	
	public int getMainCharacterSingletonIndex()
	{
		return characterNumber;
	}
	
	/// <summary>
	/// Returns null until InitializeCharacter has run.
	/// </summary>
	public CharacterStats getStats()
	{
		return stats;
	}
	
	public InteractionAnimationManager getInteractionAnimationManager()
	{
		return interactionAnimationManager;
	}
	
	void Update () 
	{
		if(characterNumber == 18)
		{
			print(transform.GetChild(0).localPosition);
		}
	}
}
