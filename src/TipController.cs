/*
 * Singleton that forwards tip requests to a GameGUIController. The getter finds or creates a
 * "TipController" object the same way GameState does, without DontDestroyOnLoad. guiController is
 * set only through the inspector, so an instance created by the getter starts with it unassigned.
 */
using UnityEngine;
using callBack = PopupCallbackManager.popupCallbackMethod; 

public class TipController : MonoBehaviour 
{
	public GameGUIController guiController;
	private static TipController instance;
	
	public static TipController Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject go = GameObject.Find("TipController");
				if(go != null)
				{
					TipController tipController = go.GetComponent<TipController>();
					if(tipController != null)
					{
						instance = tipController;
					}
					else 
					{
						instance = go.AddComponent<TipController>();
					}
				}
				else
				{
					go = new GameObject("TipController");
					instance = go.AddComponent<TipController>();
				}
			}
			return instance;
		}
	}
	
	
	public void showTip(bool closeWithOk, string text,float autoFadeDuration = 0, callBack callbackMethod = null, params object[] args)
	{
		// The leading false is always sent for the tc parameter, so tips shown from here never
		// take the path selected by true.
		guiController.showTip(/*tc:*/ false, closeWithOk, text, autoFadeDuration, callbackMethod, args);
	}
}
