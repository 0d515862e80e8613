/*
 * Button handler that erases every PlayerPrefs key, including best time, high score and counter.
 */
using UnityEngine;

public class reset : MonoBehaviour {
	
	public void Reset () {
		PlayerPrefs.DeleteAll ();
	}

}
