using UnityEngine;
using System;

public class SecondSplashScreen : MonoBehaviour {

    public PrefsInitializer initializer;

	void Start () {
        initializer.initializeAll();
        Levels.Instance.loadDataFromPrefs();
        MainCharacters.Instance.loadDataFromPrefs();

		GeneralStatsCounter.Instance.StartStatsCounter();
		
		// Only a language in Localization.knownLanguages replaces the current one.
		for(int i = 0; i<Localization.knownLanguages.Length; i++){
			if(Localization.knownLanguages[i] == Application.systemLanguage.ToString()){
				Localization.language = Application.systemLanguage.ToString();
			}
		}
		
		int API = 0;
		string osInfo = SystemInfo.operatingSystem;
		// IndexOf runs before the null check, so a null operatingSystem would already throw here.
		int start = osInfo.IndexOf("API-");
		
		if(osInfo != null && start >= 0 && !osInfo.Contains("Mac OS") && !osInfo.Contains("Windows")){
			// Reads two digits after "API-" as the version; API 21 or higher falls back to English
			// for these three languages.
			API = int.Parse(osInfo.Substring(start + 4, 2));
			
			if(API >= 21){
				if(Localization.language == "Japanese" || Localization.language == "Chinese" || Localization.language == "Korean"){
					Localization.language = "English";
				}
			}
		}
		
		if(Localization.language == "Polish"){
			Localization.language = "English";	
		}

        Application.LoadLevel(SceneManager.mainMenu);
	}
}
