/*
 * Activates the Play Games platform on scene start, so the Social calls below go through it. It
 * exposes button handlers to log in, open the leaderboard or achievements UI, and sign out.
 */
using GooglePlayGames;
using UnityEngine;

public class Leaderboard : MonoBehaviour {
    string leaderboard = "LEADERBOARD_ID";
    void Start () {
        GooglePlayGames.PlayGamesPlatform.Activate();
	}
    public void LogIn()
    {
        // The authentication result is only logged; nothing else depends on it here.
        Social.localUser.Authenticate((bool success) => {
            if (success)
            {
                Debug.Log("You've successfully logged in");
            }
            else {
                Debug.Log("Login failed for some reason");
            }
        });
    }
    public void ShowLeaderboard()
    {
        Social.ShowLeaderboardUI();
    }
    public void ShowAchievments()
    {
        Social.ShowAchievementsUI();
    }
    public void SignOut ()
    { 
        PlayGamesPlatform.Instance.SignOut();
    }
}
