/*
 * Waits three seconds after Start, then loads the scene named "GUI test".
 */
using UnityEngine;

public class SplashScreenLoader : MonoBehaviour {

	void Start () 
	{
        Invoke("startLevel", 3f);
	}
	
	private void startLevel()
	{
        Application.LoadLevel("GUI test");
	}
}
