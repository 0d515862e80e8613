/*
 * Runs a scoreless version of the round. It starts on load, drains the meter by 0.1 per frame,
 * recolours through Sec, and on an empty meter shows Start and stores a beaten "BestTime".
 * Clicking green or blue adds 2 or 5 to the meter, and red empties it. Update always calls
 * GameManager and Score after the round logic, which sync the slider and can change the
 * gamestarted flag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class SecondTry2 : MonoBehaviour {
	public GameObject start;
	public GameObject playerPrefab;
	public Slider bar;
	int ran;
	public float meter;
	public float secondsDelay;
	public Text scoreText;
	private float timeElapsed;
	private float bestTime;
	private bool beatBestTime;
	public bool gamestarted;
	public float SquirtTimes = 1f;
	bool secRunning;
	// Use this for initialization
	void Start () {
		gamestarted = true;
		meter = 50;
		timeElapsed = 0;
		bestTime = PlayerPrefs.GetFloat ("BestTime");
		scoreText.text = "TIME: " + FormatTime(timeElapsed) + "\nBEST: " + FormatTime(bestTime);
	}
	IEnumerator Sec ()
	{
		secRunning = true;
		yield return new WaitForSeconds(secondsDelay);
		ChangeColor();
		secRunning = false;
		StopCoroutine("Sec");
	}
	void Update () {
		if (gamestarted) {
			if(!secRunning) {
				StartCoroutine("Sec");
			}
			meter -= 0.1f;
			timeElapsed += Time.deltaTime;
			scoreText.text = "TIME: " + FormatTime(timeElapsed);
			// Random.Range excludes the int maximum, so the delay is 1–2 s above 80 and 1–4 s
			// otherwise.
			if(meter > 80) {
				secondsDelay = UnityEngine.Random.Range(1,3);
			} else {
				secondsDelay = UnityEngine.Random.Range(1,5);
			}
			if(meter >= 100) {
				Squirt ();
			} 
			// GameOver clears gamestarted, so it fires once per emptied meter.
			if (meter <= 0) {
				GameOver ();
			}
		}
		GameManager ();
		Score ();
	}	
	void GameOver ()
	{
		start.SetActive (true);
		gamestarted = false;
		scoreText.text = "TIME: " + FormatTime(timeElapsed) + "\nBEST: " + FormatTime(bestTime);
		// The comparison runs before bestTime is overwritten, and only a strictly longer run is
		// saved.
		if (timeElapsed > bestTime) {
			beatBestTime = true;
			string hexCode = beatBestTime ? "#FF0" : "#FFF";
			beatBestTime = false;
			bestTime = timeElapsed;
			PlayerPrefs.SetFloat("BestTime", bestTime);
			scoreText.text = "TIME: " + FormatTime(timeElapsed) + "\n<color=" + hexCode + ">BEST: " + FormatTime(bestTime) + "</color>";
		} 

	}
	void Score () {
		if(meter == 0) {
			gamestarted = false;
		}
		
	}
	void GameManager ()
	{
		if(bar.name == "Slider") {
			bar.value = meter;
		}
		// Only the flag is set here; meter and timeElapsed keep their values from the ended round.
		if(!gamestarted && Input.anyKeyDown){
			gamestarted = true;
		}
	}

	void ChangeColor () {
		// No recolour happens once the meter is empty.
		if(meter > 0) {
			ran = UnityEngine.Random.Range(0, 3);
			if(ran == 0) {
				GetComponent <SpriteRenderer> ().color = Color.red;
			} else if(ran == 1) {
				GetComponent <SpriteRenderer> ().color = Color.green;
			} else if(ran == 2) {
				GetComponent <SpriteRenderer> ().color = Color.blue;
			}
		}
	}
	void OnMouseDown (){ 
		if(meter > 0) {
			transform.localScale = new Vector3 (0.035f, 0.035f, 0);
			if(GetComponent <SpriteRenderer> ().color == Color.red) {
				// An exact 0 causes the next Update to call GameOver.
				meter = 0;
			}
			if(GetComponent <SpriteRenderer> ().color == Color.green) {
				meter += 2;
			}
			if(GetComponent <SpriteRenderer> ().color == Color.blue) {
				meter += 5;
			}
		} 
	}
	
	string FormatTime(float value)
	{
		System.TimeSpan t = System.TimeSpan.FromSeconds(value);
		return string.Format("{0:D2}:{1:D2}", t.Minutes, t.Seconds);
	}
	void Squirt()
	{
		// The meter returns to 50 and SquirtTimes grows by 0.1 each time the meter reaches 100.
		meter = 50;
		SquirtTimes += 0.1f;
	}
}
