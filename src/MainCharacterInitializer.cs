/*
 * Picks a spawn point for the player and instantiates the selected character there, copying its
 * stats, camera distance, mass, scale, material and look-at height onto the new object.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainCharacterInitializer : MonoBehaviour
{
    public List<CharacterSpawnPoint> doorSpawnPoints;

    public Transform timeChallengeSpawnPoint;
    public Transform defaultSpawnPoint;	

    void Start () 
	{
		// Both base points are required, since getSpawnPoint falls back to them and
		// InitializeCharacter reads the position of whatever it returns.
		if(defaultSpawnPoint == null || timeChallengeSpawnPoint == null ) 
		{
			Debug.LogError("CharacterInitializer basic spawnpoints are unassigned");
		}
	}
	
    public Transform getSpawnPoint()
    {
        if (GameState.Instance.timeChallenge) return timeChallengeSpawnPoint;

        LevelParams from = PrefsKeys.getDoorFrom();

        // Arriving from a regular level uses the default point; other source types are matched
        // against doorSpawnPoints by type, number and part, and the first match wins.
        if (from.type == PrefsKeys.LevelType.Level)
        {
            return defaultSpawnPoint;
        }
        if (doorSpawnPoints == null || doorSpawnPoints.Count < 1) return defaultSpawnPoint;
        foreach (CharacterSpawnPoint spp in doorSpawnPoints)
        {
            if (spp.cameFromLevel.type == from.type && spp.cameFromLevel.number == from.number && spp.cameFromLevel.partNumber == from.partNumber)
            {
                return spp.transform;
            }
        }
        return defaultSpawnPoint;
    }

    public GameObject InitializeCharacter( CharacterData playerCharacter)
	{
        GameObject mainCharacter = null;
        Transform t = this.getSpawnPoint();
        mainCharacter = Instantiate(playerCharacter.characterPrefab, t.position, t.rotation) as GameObject;
		CharacterStats characterStats = mainCharacter.GetComponent<CharacterStats>();
		characterStats.walkStats.data = playerCharacter.stats;
		characterStats.attackStats.stats = playerCharacter.attackStats;
		// Zero or negative values keep the prefab's own setting.
		if(playerCharacter.cameraDistance > 0) 
		{
			characterStats.cameraDistance = playerCharacter.cameraDistance;
		}
		if(playerCharacter.mass > 0 && mainCharacter.rigidbody != null) 
		{
			mainCharacter.rigidbody.mass = playerCharacter.mass;
		}		
		mainCharacter.transform.localScale = Vector3.one * playerCharacter.scale; 
		characterStats.characterRenderer.material = playerCharacter.material;
		if(playerCharacter.lookatHeight > 0)
		{
			characterStats.lookatHeight = playerCharacter.lookatHeight;
		}
		else
		{
			// Without an override the prefab's height is scaled, e.g. 1.2 at scale 2 becomes 2.4.
			characterStats.lookatHeight *= playerCharacter.scale;
		}
		mainCharacter.name = "Player";
        return mainCharacter;
	}
}
