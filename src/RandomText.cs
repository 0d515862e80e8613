/*
 * Shows a random line on the attached Text while the SecondTry round on "MainButton" is running.
 * The line changes after minutesDelay seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RandomText : MonoBehaviour {
	public string currentText;
	public int ran2;
	public SecondTry button;
	public GameObject button2;
	public float minutesDelay = 10f;

	string text0 = "May i have another try?";
	string text1 = "Is our life eternal? What happens after death?";
	string text2 = "She screams and cries?";
	string text3 = "I want pancakes for breakfast tomorrow";
	string text4 = "The main thing is not to stain the couch";
	string text5 = "Faster! or slow?";
	string text6 = "This carpet does not match to the room";
	string text7 = "Nice song.. What's it name?";

	void Start(){
		// The component must exist on the object named "MainButton"; otherwise button is null and
		// Update fails.
		button = GameObject.Find ("MainButton").GetComponent <SecondTry> ();
	}
	IEnumerator TextWait ()
	{
		
		yield return new WaitForSeconds(minutesDelay);
		ShowRandomText();
		StopCoroutine("TextWait");
	}
	void Update () {
		// Started every frame while the round runs, so ShowRandomText runs about every minutesDelay
		// seconds for each frame that started a wait.
		if (button.gamestarted) {
			StartCoroutine("TextWait");}
	}
	void ShowRandomText() {

		// Range(0, 7) gives 0 to 6, which map to text1 to text7, so text0 is never picked at
		// random.
		ran2 = Random.Range (0, 7);
		if (ran2 == 0) {
			currentText = text1;
		} else if (ran2 == 1) {
			currentText = text2;
		} else if (ran2 == 2) {
			currentText = text3;
		} else if (ran2 == 3) {
			currentText = text4;
		} else if (ran2 == 4) {
			currentText = text5;
		} else if (ran2 == 5) {
			currentText = text6;
		} else if (ran2 == 6) {
			currentText = text7;
		} if (!button.gamestarted){
			currentText = text0;
	}
		GetComponent <Text> ().text = currentText;
	}
}
