using UnityEngine;

/// <summary>
/// Moves the player from the input: the stick walks it relative to the camera at the character's
/// run speed, jumps set its upward speed, an attack starts a cooldown and a swipe turns the camera
/// until it ends; the character's movement clips play with each. No physics engine runs, so the
/// rigidbody's velocity is set here and Update moves the player by its ground part.
/// </summary>
public class MovementController : MonoBehaviour
{
	public CameraController camController;
	public float cameraRotationSpeed = 90f;

	private Transform playerTransform;
	private Rigidbody playerRigidbody;
	private CharacterStats stats;
	private InteractionAnimationManager animationManager;
	private bool moving;
	private float cameraTurn;
	private float lastAttackTime = -50f;

	public void setPlayerObject(GameObject player)
	{
		playerTransform = player.transform;
		playerRigidbody = player.rigidbody;
		stats = player.GetComponent<CharacterStats>();
		animationManager = player.GetComponent<InteractionAnimationManager>();
		camController.setTarget(stats);
	}

	/// <summary>
	/// The player acts only once the scene allows movement, while walking, outside cinematics and
	/// pauses.
	/// </summary>
	private bool canMove()
	{
		return MoveState.Instance.isMoving && MoveState.Instance.currentMoveState == MoveState.moveState.Walk
			&& !GameState.Instance.cinematicAcive && !GameState.Instance.pausedGame;
	}

	/// <summary>
	/// The stick's y walks along the camera's forward, its x sideways; a full tilt gives RUN_SPEED.
	/// The walk or run clip plays at the speed the player moves.
	/// </summary>
	public void tryToMove(Vector2 direction)
	{
		if (!canMove())
		{
			return;
		}
		Vector3 forward = camController.transform.forward;
		Vector3 right = new Vector3(forward.z, 0, -forward.x);
		Vector3 ground = (forward * direction.y + right * direction.x) * stats.walkStats.data.RUN_SPEED;
		playerRigidbody.velocity = new Vector3(ground.x, playerRigidbody.velocity.y, ground.z);
		moving = true;
		animationManager.playMoveAnimation(ground.magnitude);
	}

	/// <summary>
	/// A move that played ends in idle.
	/// </summary>
	public void endMove(Vector2 direction)
	{
		if (moving)
		{
			animationManager.endAllAnimations();
		}
		moving = false;
		playerRigidbody.velocity = new Vector3(0, playerRigidbody.velocity.y, 0);
	}

	public void tryToJump()
	{
		jump(false);
	}

	/// <summary>
	/// A second jump in the air (GuiBindings times it) takes the jump's upward speed again.
	/// </summary>
	public void tryToDoubleJump()
	{
		jump(true);
	}

	private void jump(bool doubleJump)
	{
		if (canMove())
		{
			setUpwardSpeed(stats.walkStats.data.JUMP_SPEED);
			animationManager.playJumpAnimation(doubleJump);
		}
	}

	/// <summary>
	/// Called when the player touches something: the jump's upward speed ends.
	/// </summary>
	public void land()
	{
		setUpwardSpeed(0);
	}

	private void setUpwardSpeed(float speed)
	{
		Vector3 v = playerRigidbody.velocity;
		playerRigidbody.velocity = new Vector3(v.x, speed, v.z);
	}

	/// <summary>
	/// Returns the cooldown that starts, or 0 when the attack is refused during the last one. An
	/// accepted attack plays an attack clip.
	/// </summary>
	public float attack()
	{
		float coolDown = stats.attackStats.stats.coolDown;
		if (!canMove() || Time.time - lastAttackTime < coolDown)
		{
			return 0;
		}
		lastAttackTime = Time.time;
		animationManager.playAttackAnimation();
		return coolDown;
	}

	/// <summary>
	/// The swipe's x turns the camera at cameraRotationSpeed degrees a second until the swipe ends.
	/// </summary>
	public void rotateCamera(Vector2 swipe)
	{
		cameraTurn = swipe.x;
	}

	public void endCameraRotation(Vector2 swipe)
	{
		cameraTurn = 0;
	}

	void Update()
	{
		if (cameraTurn != 0)
		{
			camController.rotate(cameraTurn * cameraRotationSpeed * Time.deltaTime);
		}
		if (moving && canMove())
		{
			Vector3 v = playerRigidbody.velocity;
			playerTransform.position += new Vector3(v.x, 0, v.z) * Time.deltaTime;
		}
	}
}
