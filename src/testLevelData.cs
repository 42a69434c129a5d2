using UnityEngine;

public class testLevelData : MonoBehaviour {
	
	public bool useTestData = false;
	
	public int selectedCat = 0;
	/// <summary>
	/// -1 is passed for hat, collar and glasses as the selected value.
	/// </summary>
	public int selectedHat = -1;
	public int selectedCollar = -1;
	public int selectedGlasses = -1;
	
	
	public bool useTestLevelLoading = false;
	public LevelParams thisLevelParams;
	
	public bool timeChallenge;
	
	void Awake () {
		
		if(useTestData){
            Levels.Instance.loadDataFromPrefs();
            // Test selections are applied only when the scene starts without the loading
            // controller.
            if (LoadingController.Instance == null) {
                PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Character, selectedCat);
                PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Hat, selectedHat);
                PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Collar, selectedCollar);
                PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Glasses, selectedGlasses);
            }
			AdvancedAds.Instance.Init();
			
			
		}
		
		if(useTestLevelLoading){
            if (LoadingController.Instance == null) {
                Levels.Instance.loadLevel(thisLevelParams, true, timeChallenge);
                PrefsKeys.setTimeChallengeActive(timeChallenge);
            }
		}else{
			// Marks the open scene as the active level without loading it.
			Levels.Instance.activeLevelIndex = Levels.Instance.getLevelIndex(thisLevelParams);
			Levels.Instance.isLevelActive = true;
            GameObject loadingPanel = GameObject.Find("LoadingPanel");
            if (loadingPanel != null) {
                loadingPanel.SetActive(false);
            }
		}
	}
	
}
