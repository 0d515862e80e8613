/*
 * Button handlers that load the play, leaderboard, audio-settings and first-menu scenes, or quit
 * the application.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	public void Play () {
		Application.LoadLevel ("menu");
	}
	public void Leaderboards () {
		Application.LoadLevel ("Leaderboard");
	}
	public void Settings (){
		Application.LoadLevel("audiosettings");
	}
	public void Quit () {
		Application.Quit ();
	}
	public void Back () {
		Application.LoadLevel("1st menu");
	}
	
}
