/*
 * Reports online whenever Unity finds any network reachable, carrier data or local.
 */
using UnityEngine;

public static class ConnectionChecker
{
	public static bool isConnectedToInternet()
	{
		// Checks reachability only, so a network without internet access still counts.
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
