/*
 * Marks its interaction to start automatically, then activates it.
 */
using UnityEngine;

public class SetAutomaticAndStartInteraction : MonoBehaviour
{
	public Interaction inter;
	
	public void proceed()
	{
		inter.startAutomatically = true;
		inter.activateInteraction();
	}
}
