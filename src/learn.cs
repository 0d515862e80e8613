/*
 * Button handler that loads the "main" scene.
 */
using UnityEngine;

public class learn : MonoBehaviour {

	public void Learn() {

		Application.LoadLevel ("main");	
	}
}
