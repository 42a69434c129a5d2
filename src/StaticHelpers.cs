using UnityEngine;

public static class StaticHelpers {

	// SEND CUSTOM MESSAGE// SEND CUSTOM MESSAGE// SEND CUSTOM MESSAGE// SEND CUSTOM MESSAGE// SEND CUSTOM MESSAGE.
	public static void SendCustomMessage(GameObject receiver_, string fn, GameObject sender)
    {
        if (string.IsNullOrEmpty(fn)) {
            return;
        }
        // Only receivers active in the hierarchy get the message; missing handlers are ignored.
        if (receiver_ != null && receiver_.gameObject.activeInHierarchy) {
            receiver_.SendMessage(fn, sender, SendMessageOptions.DontRequireReceiver);
        }
    }
	
	
	/// <summary>
	/// Always returns -1.
	/// </summary>
	public static float iOSVersion{
		get {
			return -1f;
		}
	}
	
}
