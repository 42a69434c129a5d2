/*
 * Schedules a localized tip after a random delay between invokeAfterMin and invokeAfterMax. The
 * tip can fire on its own from Awake or through invokeTip. showTip enforces the once-only and
 * probability rules, then hands the text to TipController. The object's renderer is hidden in
 * Awake.
 */
using UnityEngine;

public class TipInvoke : MonoBehaviour 
{
	public bool closeTipWithOk;
	public string textLocalizationKey;
	public float autoFadeDuration;
	public float invokeAfterMin = 0.1f; //time can't be lower than 0.1f
	public float invokeAfterMax = 0.1f; //time can't be lower than 0.1f
	[Range(0.0f, 1.0f)]
	public float probability = 1.0f;
	public bool invokeOnStart = true;
	public bool activeTip = true;
	public bool activeOnlyOnce = true;
	
	void Awake () 
	{
		if(renderer != null)
		{
			renderer.enabled = false;
		}
		// Clamping keeps the range valid: min 0.05 with max 0 becomes 0.1 and 0.1.
		if(invokeAfterMin < 0.1f)
		{
			invokeAfterMin = 0.1f;
		}
		if(invokeAfterMax < invokeAfterMin)
		{
			invokeAfterMax = invokeAfterMin;
		}
		if(invokeOnStart)
		{
			Invoke("showTip", Random.Range(invokeAfterMin, invokeAfterMax));	
		}
	}

	public void invokeTip()
	{
		if(activeTip)
		{
			// invokeTip is ignored once activeTip is false, which includes after a once-only tip
			// has fired.
			Invoke("showTip", Random.Range(invokeAfterMin, invokeAfterMax));
		}
	}
	
	public void showTip()
	{
		// Cancels every pending Invoke on this behaviour, so several queued calls collapse into
		// this one.
		CancelInvoke();
		// In once-only mode, the first call spends activeTip even if the probability roll below
		// fails; later calls return early.
		if(activeOnlyOnce)
		{
			if(activeTip)
			{
				activeTip = false;
			}
			else
			{
				return;	
			}
		}

		// A probability of 1 always shows the tip; 0 shows it only when Random.value returns
		// exactly 0.
		if(Random.value <= probability)
		{
			TipController.Instance.showTip(closeTipWithOk, Localization.Get(textLocalizationKey), autoFadeDuration);
		}
	}
	
	public void breakInvoke()
	{
		CancelInvoke("showTip");
	}
}
