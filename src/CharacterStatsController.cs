using UnityEngine;

public class CharacterStatsController : MonoBehaviour {
	
	public UISprite PowerStats;
	public UISprite JumpStats;
	public UISprite SpeedStats;
	
	public float PowerFactor = 1f;
	public float JumpFactor = 1f;
	public float SpeedFactor = 1f;
	

	public void setStatsFromCharacter(CharacterData charData)
	{
		WalkingStatsSerializable walkData = charData.stats;

		// RUN_SPEED 2.0 gives 0.4, then 0.2 after halving; anything under 1.6 ends at 0.05.
		float speed = walkData.RUN_SPEED - 1.6f;	// all based off 1.6f smallest
		if(speed < 0)
			speed = 0.1f;
		speed/=2f; // to copensate for being shown today half the jump

		// Jump is bucketed: under 0.22 becomes 0.16, then 0.107 after dividing by 1.5.
		float jump = walkData.JUMP_SPEED - 3.5f;	
		if(jump < 0.22f) // big diff from 0.16
			jump = 0.16f; // all based off 3.5f smallest
		else if(jump < 0.26f) // little diff
			jump = 0.23f;

		jump /= 1.5f; // to copensate for being shown today half the jump





		// For example, 1400 becomes 1200, then about 34.6, 24.6 and 0.41; zero or less skips the
		// root and is clamped later.
		float power = charData.attackStats.force * charData.mass;

		// penalty 
		if(power > 1000)
			power -= (power - 1000)/2;

		if(power > 0)
			power = Mathf.Sqrt(power); // its exponential gane

		power -= 10; // smallest degree at which an object will be affected 

		power/=60; // all based off 10


		setStats(power * PowerFactor, jump * JumpFactor, speed * SpeedFactor);
	}
	
	public void setStats(float power, float jump, float speed )
	{
		print("POWER : " + power + "JUMP : " + jump +"SPEED : " + speed );


		// all only 5 - 100 percent
		if(power > 1)
			power = 1;
		else if(power < 0.05f)
			power = 0.05f;

		if(jump > 1)
			jump = 1;
		else if(jump < 0.05f)
			jump = 0.05f;

		if(speed > 1)
			speed = 1;
		else if(speed < 0.05f)
			speed = 0.05f;


		PowerStats.fillAmount = power;
		JumpStats.fillAmount = jump;
		SpeedStats.fillAmount = speed;
	}
	
}
