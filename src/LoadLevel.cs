/*
 * Button handler that loads the "learn" scene.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour {
	public void Klick () {

		Application.LoadLevel ("learn");
	}
}
