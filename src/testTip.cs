/*
 * Test schedule that calls PopupController.showTip at fixed delays after Start: at 2 s with an
 * extra 4.0 argument; at 10, 17 and 18 s with the plain call; and at 16 and 19 s with the first
 * flag true.
 */
using UnityEngine;

public class TestTip : MonoBehaviour 
{
	private PopupController popup;

	void Start () 
	{
		popup = GetComponent<PopupController>();
		Invoke("testAuto", 2.0f);
		Invoke("test", 10.0f);
		Invoke("testTC", 16.0f);
		// These two land right after the 16 s call and just before the 19 s call, so tips overlap
		// in quick succession.
		Invoke("test", 17.0f);
		Invoke("test", 18.0f);
		Invoke("testTCSecond", 19.0f);
	}
	
	private void test()
	{
		popup.showTip(false, true, "zwykly tip chujozo");
	}
	
	private void testAuto()
	{
		popup.showTip(false, true, "tip autoznikajacy", 4.0f);
	}

	private void testTC()
	{
		popup.showTip(true, false, "tip Time Challenge");
	}

	private void testTCSecond()
	{
		popup.showTip(true, true, "tip Time Challenge drugi, zabojajacy poprzedni");
	}
}
