/*
 * Switches its own GameObject off through NGUITools as soon as Start runs.
 */
using UnityEngine;

public class SettingsEveryplayTurnOff : MonoBehaviour 
{
	void Start () 
	{
		NGUITools.SetActive (this.gameObject, false);
	}
}
