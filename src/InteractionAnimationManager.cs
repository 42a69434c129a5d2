using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays the character's clips named in its WalkAnimations and InteractionAnimations on its
/// Animation.
/// </summary>
public class InteractionAnimationManager : MonoBehaviour
{
	private Animation characterAnimation;
	private WalkAnimations walkAnimations;
	private InteractionAnimations interactionAnimations;

	void Awake()
	{
		characterAnimation = GetComponentInChildren<Animation>();
		walkAnimations = GetComponent<WalkAnimations>();
		interactionAnimations = GetComponent<InteractionAnimations>();
	}

	/// <summary>
	/// Back to idle, ending whatever clip plays.
	/// </summary>
	public void endAllAnimations()
	{
		characterAnimation.Play(walkAnimations.idle);
	}

	/// <summary>
	/// Walks, or runs above the walk base speed, with the clip sped up to match speed.
	/// </summary>
	public void playMoveAnimation(float speed)
	{
		string clip = walkAnimations.walk;
		float baseSpeed = walkAnimations.walkBaseSpeed;
		if (speed > walkAnimations.walkBaseSpeed)
		{
			clip = walkAnimations.run;
			baseSpeed = walkAnimations.runBaseSpeed;
		}
		characterAnimation[clip].speed = speed / baseSpeed;
		characterAnimation.Play(clip);
	}

	public void playJumpAnimation(bool doubleJump)
	{
		characterAnimation.Play(doubleJump ? walkAnimations.doubleJump : walkAnimations.jump);
	}

	/// <summary>
	/// A random attack clip, or the first when they are not random.
	/// </summary>
	public void playAttackAnimation()
	{
		List<string> clips = walkAnimations.attackAnimations;
		characterAnimation.Play(clips[walkAnimations.isAttackAnimRandom ? Random.Range(0, clips.Count) : 0]);
	}

	/// <summary>
	/// Blends into one of the focus clips, picked at random, over fadeTime seconds.
	/// </summary>
	public void playFocusAnimation(float fadeTime)
	{
		characterAnimation.CrossFade(interactionAnimations.focusAnimations[Random.Range(0, interactionAnimations.focusAnimations.Count)], fadeTime);
	}
}
