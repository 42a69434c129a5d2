/*
 * Captures a screenshot to a fixed file name and later reads that file back from the persistent
 * data path into a texture, through a singleton found lazily in the scene and kept across scene
 * loads.
 */
using UnityEngine;

using System.IO;

public class ScreenShotController : MonoBehaviour {
	
	private bool screenshotExists;
	
	public static string screenshot_name = "catsimulator_screenshot.png";

	static private ScreenShotController instance;
	static public ScreenShotController Instance{ 
		get{
			if(instance==null){
				instance = FindObjectOfType(typeof(ScreenShotController)) as ScreenShotController;
				DontDestroyOnLoad(instance.gameObject);
			}
		
			return instance;	
		}
	}
	
	private string screenshot_path;
	
	// Use this for initialization
	void Start () {
		
		screenshot_path = Application.persistentDataPath + "/" + screenshot_name;
	
	}
	
	
	public void captureScreenShot () {
		screenshot_path = Application.persistentDataPath + "/" + screenshot_name;
		Application.CaptureScreenshot(screenshot_name);
		disableIOSBackupFlag();
	}
	
	public Texture2D getRecentScreenShot () {
		screenshot_path = Application.persistentDataPath + "/" + screenshot_name;
		disableIOSBackupFlag();
		if(File.Exists(screenshot_path)){
			
			byte[] screen_bytes = File.ReadAllBytes(screenshot_path);
			
			// LoadImage replaces the 1x1 size with the decoded image's own size.
			Texture2D screen = new Texture2D(1, 1);
			screen.LoadImage(screen_bytes);
			return screen;
		}

		// Returns null when no screenshot file exists yet.
		return null;
	}
		
	void disableIOSBackupFlag () {
	}
}
