/*
 * Holds inspector-set animation names and playback speeds for a character's interactions; scratch
 * and eat can each be split into start, middle and end clips, flagged by their divided booleans.
 */
using UnityEngine;
using System.Collections.Generic;

public class InteractionAnimations : MonoBehaviour
{
	public enum AnimationType
	{
		eat, scratch, start, sleep, hit
	}
	
	public string scratchStart;
	public string scratchMiddle;
	public string scratchEnd;
	public float scratchSpeed = 1f;
	public bool isScratchDivided=true;
	
	public bool isEatDivided;
	public string eatStart;
	public string eatMiddle;
	public string eatEnd;
	public float eatSpeed = 1f;
	
	public string start;
	public List<string> focusAnimations;
	
	public string sleep;
	public string menuIdle;
}
