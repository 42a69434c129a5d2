/*
 * Sizes the joystick once by screen diagonal in inches: above 8 it uses a smaller zone and touch,
 * below 4.6 a larger one, else defaults stay.
 */
using UnityEngine;

public class JoyStickScale : MonoBehaviour 
{
	private const float BASE_INCH_SIZE = 5f;
	
	private EasyJoystick joystick;
	
	void Awake ()
	{
		joystick = GetComponent<EasyJoystick> ();
	}
	
	void Start ()
	{
		//get screen inch size
		float verSize = Screen.width / Screen.dpi;
		float horSize = Screen.height / Screen.dpi;
		// Example: 1920 by 1080 at 440 dpi gives about 4.36 and 2.45 inches, a diagonal near 5, so
		// neither branch runs.
		float inchSize = Mathf.Sqrt (Mathf.Pow (verSize, 2f) + Mathf.Pow (horSize, 2f));

		if (inchSize > 8)
        {
			joystick.ZoneRadius = 100;
			joystick.TouchSize = 90;
			joystick.JoystickPositionOffset = new Vector2(-70, 70);
		}
        else if (inchSize < 4.6)
        {

			joystick.ZoneRadius = 140;
			joystick.TouchSize = 115;
			joystick.JoystickPositionOffset = new Vector2(-115, 120);
		}
	}
}
