using UnityEngine;

public class Door : MonoBehaviour {


	public GameObject musicObject2;
	public GameObject advert;

	/// <summary>
	/// Hides and destroys the banner, destroys the music object, then loads "1st menu".
	/// </summary>
	public void DoorClick() {
		advert.GetComponent<Restart> ().Hide ();
		advert.GetComponent<Restart> ().bannerView.Destroy ();
		musicObject2 = GameObject.Find ("GameMusic");
		Destroy (musicObject2);
		Application.LoadLevel ("1st menu");
	}
}
