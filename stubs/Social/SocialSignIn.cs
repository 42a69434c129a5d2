// Stands in for the sign-in/sharing service: it answers every sign-in with refusal.
using UnityEngine;

public static class SocialSignIn
{
	public static bool signIn(string service)
	{
		Debug.Log("sign-in to " + service + " refused");
		return false;
	}
}
