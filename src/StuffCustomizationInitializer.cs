/*
 * Spawns one accessory as a child of this object, taken from the StuffSingleton list that matches
 * stuffType at index stuffNumber. The component then removes itself, so this runs once.
 */
using UnityEngine;

public class StuffCustomizationInitializer : MonoBehaviour 
{
	public int stuffNumber;
	public PrefsKeys.StuffType stuffType;
	
	// Use this for initialization
	void Start () 
	{
		if(stuffType == PrefsKeys.StuffType.Collar)
		{
			InitializeStuff(StuffSingleton.Instance.collars[stuffNumber]);
		}
		else if(stuffType == PrefsKeys.StuffType.Glasses)
		{
			InitializeStuff(StuffSingleton.Instance.glasses[stuffNumber]);
		}
		else if(stuffType == PrefsKeys.StuffType.Hat)
		{
			InitializeStuff(StuffSingleton.Instance.hats[stuffNumber]);
		}
		else if(stuffType == PrefsKeys.StuffType.Shoes)
		{
			InitializeStuff(StuffSingleton.Instance.boots[stuffNumber]);
		}
		
		// This also runs when stuffType matches none of the four branches, in which case nothing
		// is spawned.
		Destroy(this);
	}
	
	public GameObject InitializeStuff(StuffData stuff)
    {
		GameObject stuffObject = null;
		stuffObject = Instantiate(stuff.Prefab, Vector3.zero, Quaternion.identity) as GameObject;
        
        stuffObject.transform.parent = transform;
        // The stored Rotation is applied as Euler angles in local space, so it is relative to this
        // parent.
        stuffObject.transform.localRotation = Quaternion.Euler(stuff.Rotation); // head straight on
        stuffObject.transform.localPosition = Vector3.zero;
        stuffObject.name = stuff.displayName;
		
        return stuffObject;
    }
}
