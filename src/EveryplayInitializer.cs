using UnityEngine;

/// <summary>
/// Configures Everyplay limits before the controller subscribes its events in Awake.
/// </summary>
public class EveryplayInitializer : MonoBehaviour {

	public bool shouldInitialize = true;
	public bool enableSingleCore = true;
	public bool isEnabledByDefault = true;
	
	/// <summary>
	/// Passed to Everyplay as minutes, not seconds.
	/// </summary>
	public int maxVideoLength = 5;
	
	void Awake () {
		if(shouldInitialize){
			initializeEveryplayController();
		}
	}
	
	public void initializeEveryplayController(){
		Everyplay.SetMaxRecordingMinutesLength(maxVideoLength);
		Everyplay.SetDisableSingleCoreDevices(!enableSingleCore);
		
		EveryplayController.Instance.StartState();
	}
}
