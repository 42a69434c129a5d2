/*
 * Forwards player enter and exit events from its trigger to a DoorController on its parent. It
 * also remembers whether the unlock popup for its target level was already shown, optionally
 * persisted in prefs keyed by the current level and the target level.
 */
using UnityEngine;

public class Doors : MonoBehaviour {

	public LevelParams levelToOpen;
	public bool autoDisplayNextTime;
    public bool autoDisplayFirstTime = true;
    public bool saveDisplayInPrefs = true;

    public bool hasBeenDisplayed;

	DoorController doorController;
	void Start()
	{
		// The controller is looked up once here; without one, both trigger handlers ignore every
		// collision.
		if(doorController == null)
		{
			Transform masterDoorParent =  transform.parent;
			if(masterDoorParent != null)
			{
				DoorController dc = masterDoorParent.gameObject.GetComponent<DoorController>();
				if(dc)
				{
					doorController = dc;
                    
                }
			}
			
		}
        if (saveDisplayInPrefs)
        {
            hasBeenDisplayed = PrefsKeys.getDoorDisplayed(Levels.Instance.getActiveLevelData().levelParams, levelToOpen);
        }
    }

    public void saveDisplayed()
    {
        hasBeenDisplayed = true;
        if (saveDisplayInPrefs)
        {
            PrefsKeys.setDoorDisplayed(Levels.Instance.getActiveLevelData().levelParams, levelToOpen, true);
        }
    }

	void OnTriggerEnter(Collider col)
	{
		
		if(doorController == null)
		{
			return;
		}
		
		int layerInt = col.gameObject.layer;
		// Uses the controller's playerLayer, so one mask filters all doors under that controller.
		if((1<<layerInt  & doorController.playerLayer.value) != 0)
		{
			doorController.doorsEntered( this);
		}

	}

	void OnTriggerExit(Collider col)
	{
		if(doorController == null)
		{
			return;
		}
		
		int layerInt = col.gameObject.layer;
		if((1<<layerInt  & doorController.playerLayer.value) != 0)
		{
			doorController.doorsExit( this);
		}
	}

}
