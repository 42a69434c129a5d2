/*
 * Dresses the player in the saved hat, glasses and collar, scaled for the selected character.
 * setPlayer must run before any initialize call, because putOn reads the grips and the character
 * scales it stores. Each initialize call destroys the item worn in that slot. For an index of 0 or
 * more, it then instantiates that list entry under the grip, centred, turned by the entry's Euler
 * angles and scaled uniformly.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Puts the selected hat, glasses and collar on the player's grips, sized for the selected
/// character. Index -1 means no item; a new item replaces the one worn.
/// </summary>
public class StuffInitializer : MonoBehaviour
{
	private CharacterStats player;
	private CharacterData character;
	private GameObject hat;
	private GameObject glasses;
	private GameObject collar;

	public void setPlayer(CharacterStats player)
	{
		this.player = player;
		character = MainCharacters.Instance.characters[PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Character)];
	}

	public void initializeStuff()
	{
		initializeHat(PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Hat, -1));
		initializeGlasses(PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Glasses, -1));
		initializeCollar(PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Collar, -1));
	}

	public void initializeHat(int index)
	{
		hat = putOn(hat, index, StuffSingleton.Instance.hats, player.hatGrip, character.hatScale);
	}

	public void initializeGlasses(int index)
	{
		glasses = putOn(glasses, index, StuffSingleton.Instance.glasses, player.glassesGrip, character.glassesScale);
	}

	public void initializeCollar(int index)
	{
		collar = putOn(collar, index, StuffSingleton.Instance.collars, player.collarGrip, character.collarScale);
	}

	/// <summary>
	/// Returns the new item, or null for a negative index. The caller keeps it in its slot field so
	/// that the next call for that slot can destroy it.
	/// </summary>
	private GameObject putOn(GameObject worn, int index, List<StuffData> items, Transform grip, float scale)
	{
		if (worn != null)
		{
			Destroy(worn);
		}
		if (index < 0)
		{
			return null;
		}
		StuffData stuff = items[index];
		GameObject item = Instantiate(stuff.Prefab, Vector3.zero, Quaternion.identity) as GameObject;
		item.transform.parent = grip;
		item.transform.localRotation = Quaternion.Euler(stuff.Rotation);
		item.transform.localPosition = Vector3.zero;
		// A character scale of 1.5 gives a local scale of (1.5, 1.5, 1.5) under the grip.
		item.transform.localScale = Vector3.one * scale;
		item.name = stuff.displayName;
		return item;
	}
}
