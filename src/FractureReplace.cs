/*
 * Swaps an intact object for a fractured copy once the quality level is high enough. Start
 * registers the object's own collider for disabling and then runs changeToFracturedObject at once
 * or after a random delay. changeToFracturedObject spawns the copy in the same place, switches the
 * listed colliders off, and copies parent, name, scale, color and the PointsOnCollision settings
 * onto the copy before destroying the original.
 */
using UnityEngine;
using System.Collections.Generic;
public class FractureReplace : MonoBehaviour
{
	public bool isReplaceImmediate;//when this is true, we change to the fractured quickly
	public int minimumQualityToReplace = 2;//only replace the original with a replacement object if the quality level is at least this
	public float maxTimeToReplace = 1;
	public Object fracturedObject;
	private ChangeCustomColor colorChange;
	public List<Collider> collidersToDisable;
	private PointsOnCollision ptsCollision;
	void Start()
	{

		
		// The object's own collider joins the list so it is switched off together with the others
		// once the replacement exists. The list is created first if the inspector left it null.
		if(this.collider != null)
		{
			if(collidersToDisable == null)
				collidersToDisable = new List<Collider>();
			collidersToDisable.Add(this.collider);
				
		}
		colorChange = this.gameObject.GetComponent<ChangeCustomColor>();
		// Below the threshold nothing is scheduled and the intact object stays.
		if(QualityController.Instance.QualityLevel >= minimumQualityToReplace)
		{
			if(isReplaceImmediate)
			{
				changeToFracturedObject();
			}
			else
			{
				// Invoke finds the method by its name string, so renaming changeToFracturedObject
				// stops the delayed swap without any error. Each object waits between 0 and
				// maxTimeToReplace seconds, which staggers the swaps so they do not all happen in
				// one frame.
				Invoke("changeToFracturedObject", Random.value * maxTimeToReplace);
			}
		}
	}
	
	private void changeToFracturedObject()
	{
		
		GameObject g = Instantiate(fracturedObject, transform.position, transform.rotation) as GameObject;
		// When fracturedObject is not a GameObject the cast gives null and the original is kept,
		// colliders and all.
		if(g != null)
		{
			if(collidersToDisable != null && collidersToDisable.Count > 0)
			{
				for(int i = 0, l = collidersToDisable.Count; i < l; i++)
					collidersToDisable[i].enabled = false;
			}
			
			g.transform.parent = transform.parent;
			g.name = gameObject.name;
			g.transform.localScale = transform.localScale;
			ChangeColorFractured instanceColor;
			// Color passes over only when both objects have the color components. The copy's own
			// changeOutsideColor and changeInsideColor flags decide which parts take newMaterial.
			if(colorChange)
			{
				instanceColor = g.GetComponent<ChangeColorFractured>();
				if(instanceColor)
				{
					if(instanceColor.changeOutsideColor)
						instanceColor.changeColorOutside(colorChange.newMaterial);
					if(instanceColor.changeInsideColor)
						instanceColor.changeColorInside(colorChange.newMaterial);
				}
			}
			ptsCollision = this.gameObject.GetComponent<PointsOnCollision>();
			PointsOnCollision instancePtsOnCollision = g.GetComponent<PointsOnCollision>();
			// Scoring and sound settings are copied field by field, so a PointsOnCollision field
			// left out of this list keeps the copy's prefab value.
			if(ptsCollision != null && instancePtsOnCollision != null)
			{
				instancePtsOnCollision.instantPointsMask = ptsCollision.instantPointsMask;
				instancePtsOnCollision.conditionalPointsMask = ptsCollision.conditionalPointsMask;
				instancePtsOnCollision.minVelocityToConditionalPoints = ptsCollision.minVelocityToConditionalPoints;
				instancePtsOnCollision.color = ptsCollision.color;
				instancePtsOnCollision.PointsForMess = ptsCollision.PointsForMess;
				instancePtsOnCollision.soundOnCollision = ptsCollision.soundOnCollision;
				instancePtsOnCollision.maxVolumeSpeed = ptsCollision.maxVolumeSpeed;
				instancePtsOnCollision.crashSound = ptsCollision.crashSound;
				instancePtsOnCollision.displayName = ptsCollision.displayName;
				instancePtsOnCollision.timeBetweenSounds = ptsCollision.timeBetweenSounds;
			}
			// The original is destroyed last because every copy step above reads from it.
			Destroy(gameObject);
			
		}
	}
}
