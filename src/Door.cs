using UnityEngine;

public class Door : MonoBehaviour {


	public GameObject musicObject2;
	public GameObject advert;

	/// <summary>
	/// Hides the banner, destroys the music object, then loads "1st menu".
	/// </summary>
	public void DoorClick() {
		advert.GetComponent<Restart> ().Hide ();
		musicObject2 = GameObject.Find ("GameMusic");
		Destroy (musicObject2);
		Application.LoadLevel ("1st menu");
	}
}
