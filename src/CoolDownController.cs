using UnityEngine;

public class CoolDownController : MonoBehaviour
{
	private float coolDownValue = 1;
	float coolDownTime = 1;//time to cooldown
	
	
	UISprite sprite;
	void Start () 
	{
		sprite = GetComponent<UISprite>();	
		// Starts full, so the button looks ready until a cooldown starts.
		sprite.fillAmount = 1;
	}
	public void starCooldownTimmer(float coolDownTime)
	{
			coolDownValue = 0;//start
			this.coolDownTime = coolDownTime;
	}
	
	void Update () 
	{
		if(coolDownValue < 1 && coolDownTime > 0) 
		{
			// With coolDownTime 2, the fill goes from 0 to 1 in 2 seconds of scaled time.
			coolDownValue += Time.deltaTime / coolDownTime ;//adiciona a % de tempo
			sprite.fillAmount = coolDownValue;
		}
	}
}
