/*
 * Fades the joystick's area and touch colors between transparent and opaque over fadeDuration real
 * seconds; fade starts a run, Update advances it, and a finished fade-out disables the joystick.
 */
using UnityEngine;

public class JoyStickAlphaTween : MonoBehaviour {

	private EasyJoystick joystick;
	public float fadeDuration = 1.0f;
	
	private bool fadeAnimation = false;
	private bool fadeOut = true;
	
	private float fadeValue = 0.0f;
	private float toValue = 1.0f;
	
	private float currentTime;
	
	private float fromValue = 0.0f ;
	
	// Use this for initialization
	void Awake () 
	{
		joystick = GetComponent<EasyJoystick>();
	}
	
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	
		if(fadeAnimation)
		{
			// Unscaled time keeps the fade running when Time.timeScale is 0; with fadeDuration 1,
			// alpha is 0.5 half a second in.
			currentTime += Time.unscaledDeltaTime/fadeDuration;
			fadeValue = Mathf.Lerp(fromValue, toValue, currentTime);
			
			joystick.areaColor.a = fadeValue;
			joystick.touchColor.a = fadeValue;
			
			if(currentTime >= 1.0f)
			{
				fadeAnimation = false;
				
				if(fadeOut)
				{
					joystick.enabled = false;
				}
			}
		}
	}

	public void fade(bool fadeOut)
	{
        // fadeOut starts true, so an early fade(true) is ignored until a fade-in has run.
        if (this.fadeOut == fadeOut)
        {
            return;
        }

		currentTime = 0.0f;
		
		fadeAnimation = true;
        this.fadeOut = fadeOut;
        
		if(fadeOut)
		{
			fromValue = 1f;
			toValue = 0;
		}
		else
		{
			joystick.enabled = true;
			fromValue = 0f;
			toValue = 1f;
		}
	}
}
