/*
 * Runs a tap-to-survive round on a coloured sprite. A first key press starts the round, and Update
 * then drains a meter by 0.1 per frame and mirrors it on a slider. The Sec coroutine recolours the
 * sprite after a random delay. Clicking green or blue adds to the meter, while a key press on red
 * empties it. When the meter reaches 0, the round stops, a beaten best time is stored under
 * "BestTime" in PlayerPrefs, and Gg shows the Start object again two seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class Button : MonoBehaviour {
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
		meter = 50;
		bestTime = PlayerPrefs.GetFloat ("BestTime");
		timeElapsed = 0;
		gamestarted = false;
		start = GameObject.Find ("Start");
		start.SetActive (true);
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
	IEnumerator Gg ()
	{
		yield return new WaitForSeconds(2f);
		start.SetActive (true);
		StopCoroutine("Gg");
	}
	void Update () {
		// A tap while the circle is red empties the meter, which ends the round below.
		if(GetComponent <SpriteRenderer> ().color == Color.red && Input.anyKeyDown) {
			meter = 0;
		}
		// The slider is only driven when the assigned object is named "Slider".
		if(bar.name == "Slider") {
			bar.value = meter;
		}
		// This runs after the red check, so a first press that lands on red is undone by the reset
		// to 50.
		if(!gamestarted && Input.anyKeyDown){
			gamestarted = true;
			meter = 50;
			timeElapsed = 0;
		} 
		if(gamestarted) {
			timeElapsed += Time.deltaTime;
			scoreText.text = "TIME: " + FormatTime(timeElapsed);
			// One Sec wait at a time, so the colour holds for the delay chosen when it starts.
			if(!secRunning) {
				StartCoroutine("Sec");
			}
			// The drain is per frame, not per second: from 50 with no taps the meter empties after
			// 500 frames, about 8.3 s at 60 fps.
			meter -= 0.1f;
			start.SetActive (false);
			
		}
		// The best-time branch is tested first, so the plain branch below only handles runs that
		// did not beat the stored best.
		if(gamestarted && meter <= 0 && timeElapsed > bestTime) {
			beatBestTime = true;
			string hexCode = beatBestTime ? "#FF0" : "#FFF";
			gamestarted = false;
			beatBestTime = false;
			bestTime = timeElapsed;
			PlayerPrefs.SetFloat("BestTime", bestTime);
			scoreText.text = "TIME: " + FormatTime(timeElapsed) + "\n<color=" + hexCode + ">BEST: " + FormatTime(bestTime) + "</color>";
			StartCoroutine("Gg");
		} else if(gamestarted && meter <= 0) {
			
			scoreText.text = "TIME: " + FormatTime(timeElapsed) + "\nBEST: " + FormatTime(bestTime);
			gamestarted = false;
			StartCoroutine("Gg");
		}  
		// With int arguments Random.Range excludes the maximum, so the delay is 1 or 2 seconds
		// above 80 and 1 to 4 otherwise.
		if(meter > 80) {
			secondsDelay = UnityEngine.Random.Range(1,3);
		} else {
			secondsDelay = UnityEngine.Random.Range(1,5);
		}
		if(meter >= 100) {
			Squirt ();
		}
	}	
	void ChangeColor () {
		
		// Range(0, 3) yields 0, 1 or 2, so each of the three colours is equally likely.
		ran = UnityEngine.Random.Range(0, 3);
		if(ran == 0) {
			GetComponent <SpriteRenderer> ().color = Color.red;
		} else if(ran == 1) {
			GetComponent <SpriteRenderer> ().color = Color.green;
		} else if(ran == 2) {
			GetComponent <SpriteRenderer> ().color = Color.blue;
		}
	}
	void OnMouseDown (){
		if(GetComponent <SpriteRenderer> ().color == Color.green) {
			meter += 2;
		}
		if(GetComponent <SpriteRenderer> ().color == Color.blue) {
			meter += 5;
		}
	}
	string FormatTime(float value)
	{
		System.TimeSpan t = System.TimeSpan.FromSeconds(value);
		// Only the minute and second parts are shown, so 3725 seconds (1 h 2 min 5 s) prints as
		// "02:05".
		return string.Format("{0:D2}:{1:D2}", t.Minutes, t.Seconds);
	}
	void Squirt()
	{
		meter = 50;
		SquirtTimes += 0.1f;
	}
	void GameOver ()
	{
		
	}
}
