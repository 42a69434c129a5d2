/*
 * Coroutine test of delayed callbacks. The receiver is called with no callback at 0 s, with one
 * argument at 1 s, and with two arguments at 5 s. The receiver stores the callback and arguments
 * and calls them 3 s later, so the logs appear at 4 s and 8 s.
 */
using UnityEngine;
using System.Collections;

public class TestDelegate : MonoBehaviour 
{
	public delegate void callBackMethod(params  object[] args);
	
	public TestDelegateReceiver receiver;
	
	void Start () 
	{
		StartCoroutine(test());
	}
	
	IEnumerator test()
	{
		receiver.sentCrap(1);
		
		yield return new WaitForSeconds(1.0f);
		
		receiver.sentCrap(2, myDelegate, 99);
		
		yield return new WaitForSeconds(4.0f);
		
		receiver.sentCrap(3, myDelegateMoreArguments, " liczba = ", 99);
	}

	public void myDelegate(params object[] test)
	{
		// Needs at least one argument; an empty array fails at test[0].
		Debug.Log("myDelegate() VALUE : " + test[0].ToString());
	}
	
	public void myDelegateMoreArguments(params object[] test)
	{
		string args = test[0].ToString() + test[1].ToString();
		Debug.Log("myDelegateMoreArguments() VALUE : " + args);
	}
}

public class TestDelegateReceiver : MonoBehaviour 
{
	/// <summary>
	/// Only one pending callback is held. A second call within 3 s would overwrite it and its
	/// arguments, and both scheduled Invokes would use the latest. The 4 s gap in the test avoids
	/// this.
	/// </summary>
	private TestDelegate.callBackMethod callBack;
	private object[] args;
	
	public void sentCrap(int someCrapData, TestDelegate.callBackMethod callBack = null, params object[] args)
	{
		if(callBack != null)
		{
			this.callBack = callBack;
			this.args = args;
			Invoke("tryToCallBack", 3.0f);
		}
	}

	private void tryToCallBack()
	{
		// The stored array is passed on as the params array itself.
		callBack(args);
	}
}
