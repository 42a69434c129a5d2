// Stand-in for EasyTouch's EasyJoystick: holds the look and size values the scripts set.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
	public Color areaColor = Color.white;
	public Color touchColor = Color.white;
	public Vector2 JoystickPositionOffset;
	public float TouchSize = 80f;
	public float ZoneRadius = 100f;
}
