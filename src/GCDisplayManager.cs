/*
 * MonoBehaviour exposing a leaderboard display entry point and an authentication-message hook.
 */
using UnityEngine;

public class GCDisplayManager : MonoBehaviour
{
    public void showLeaderboards()
    {
    }
    
    private void showGCAuthenticationErrorMessage() 
    {
    }
}
