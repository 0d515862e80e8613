/*
 * Activates Play Games and immediately tries to authenticate the local user when the scene starts;
 * the outcome is only logged.
 */
using UnityEngine;
using GooglePlayGames;

public class Login : MonoBehaviour {
	// Use this for initialization
	void Start () {
		PlayGamesPlatform.Activate ();
		LogIn ();
	}
	public void LogIn()
	{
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
	
}
