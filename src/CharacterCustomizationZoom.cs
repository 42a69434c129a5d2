/*
 * Switches this object between an animated zoom and the pose saved at Start. zoom ignores a
 * request for the state it is already in, and zooming out disables the Animation and puts back the
 * saved position and rotation.
 */
using UnityEngine;

public class CharacterCustomizationZoom : MonoBehaviour 
{
	Camera _camera;
	Animation _animation;
	Vector3 startPosition;
	Quaternion startRotation;
	bool zoomIn;
	
	// Use this for initialization
	void Start () 
	{
		_camera = camera;
		_animation = animation;
		startPosition = transform.position;
		startRotation = transform.rotation;
	}
	
	public void zoom(bool zoomIn)
	{
		if(zoomIn == this.zoomIn)
			return;
		
		this.zoomIn = zoomIn;
		
		_animation.enabled = zoomIn;
		if(zoomIn)
		{
			animation.Rewind();
			animation.Play();
		}
		else
		{
			transform.position = startPosition;
			transform.rotation = startRotation;
		}
	}
	
	float rectX,rectY,rectW,rectH;
}
