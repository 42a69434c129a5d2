/*
 * Lists the interaction types the player may take part in, plus handle transforms;
 * checkIfInteractionAvailable scans that list and returns false when it is null or empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class InteractionStats : MonoBehaviour
{
	public List<InteractionController.InteractionType> interactionsAvailable;
	public Transform interactionHandle;
	public Transform interaractionScratchHandle;
	public Transform interaractionEatHandle;
	
	public bool checkIfInteractionAvailable(InteractionController.InteractionType type)
	{
		if (interactionsAvailable == null || interactionsAvailable.Count == 0)
		{
			return false;
		}
		
		int cnt = interactionsAvailable.Count;
		for (int i = 0; i < cnt; i++)
		{
			if (interactionsAvailable[i] == type)
			{
				return true;
			}
		}
		return false;
	}
}
