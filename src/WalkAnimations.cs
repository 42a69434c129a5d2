/*
 * Holds inspector-set movement animation names, base speeds and options for a character. It covers
 * idle clips with a second stage, random variants and time-range fields, walk and run clips, jump
 * and climb clips that can be split into phases, and attack clips.
 */
using UnityEngine;
using System.Collections.Generic;

public class WalkAnimations : MonoBehaviour
{
	public bool shouldAdjustAnimationsForScale;
	public float walkBaseSpeed = 2;
	public float runBaseSpeed = 4;
	public float climbBaseSpeed = 1;
	
	public string idle;
	
	public bool isIdleDivided;
	public bool isIdleChangedAfterRandomTime;
	public string idle1To2;
	public string idle2;
	
	public bool isIdleWithRandom;
	public bool isIdle2WithRandom;
	public float idleMinTimeRange;
	public float idleMaxTimeRange;
	public float idleChangeMinTimeRange;
	public float idleChangeMaxTimeRange;
	public List<string> randomIdles1;
	public List<string> randomIdles2;
	
	public bool isWalkDivided;
	/// <summary>
	/// Each entry pairs an animation with a minimum and maximum character speed, as defined in
	/// ListSerialized.
	/// </summary>
	public List<MovementAnimationSerialized> movementAnimations;
	
	
	public string walk;
	public string run;
	
	public string jump;
	public bool isJumpDivided;
	public string jumpStart;
	public string jumpFly;
	public string jumpFly2;
	public string jumpLand;
	
	public string doubleJump;

	
	public bool isClimbDivided;
	public string climbStart;
	public string climbMiddle;
	public string climbEnd;
	
	public bool isAttackAnimRandom;
	public List<string> attackAnimations;


}
