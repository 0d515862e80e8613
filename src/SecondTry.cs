/*
 * Runs the scored round on the main button. The round starts as soon as the scene loads. Update
 * drains the meter by 0.1 per frame, keeps one Sec recolour wait pending, and tints the time
 * yellow once it passes the stored best. It calls GameOver when the meter empties. GameOver turns
 * the time into a score, updates the "BestTime", "HighScore" and "Counter" PlayerPrefs keys, may
 * show an interstitial, and reports achievements for an authenticated user. Reaching 100 triggers
 * Squirt, which raises the score multiplier. PostScore submits the last score to the leaderboard.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using GoogleMobileAds.Api;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class SecondTry : MonoBehaviour {
	public GameObject start;
	public GameObject playerPrefab;
	public GameObject music;
	public GameObject realObject;
	public Slider bar;
	public GameObject postbutton;
	int ran;
	public float meter;
	public float secondsDelay;
	public int squirtTimes;
	public Text x;
	public Text realScore;
	public float highscore;
	public float score;
	public bool beatBestScore;
	public float scoreMultiplier = 1;
	public Text scoreText;
	private float timeElapsed;
	private float bestTime;
	private bool beatBestTime;
	/// <summary>
	/// RandomText reads this flag through the "MainButton" object to decide what to display.
	/// </summary>
	public bool gamestarted;
	public Animator animmusic;
	public Animator realanim;
	public Animator submiton;
	public float counter;
	/// <summary>
	/// Set only after an interstitial has actually been shown.
	/// </summary>
	public bool  shown;
	public InterstitialAd interstitial;
	public long postscore;
	bool secRunning;
	// Use this for initialization
	void Start () {
		postbutton.SetActive (false);
		GooglePlayGames.PlayGamesPlatform.Activate();
		RequestInterstitial ();
		// Unlike Button, the round begins without waiting for a key press.
		gamestarted = true;
		meter = 50;
		timeElapsed = 0;
		start = GameObject.Find ("Start");
		bestTime = PlayerPrefs.GetFloat ("BestTime");
		highscore= PlayerPrefs.GetFloat ("HighScore");
		// The number of finished rounds, kept across sessions; GetFloat returns 0 when the key is
		// absent.
		counter = PlayerPrefs.GetFloat ("Counter");
		animmusic = GameObject.Find ("Musicanim").GetComponent <Animator>();
		// Found before it is deactivated, because GameObject.Find skips inactive objects.
		realObject = GameObject.Find ("Realscore");
		realObject.SetActive (false);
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
	/// <summary>
	/// Frame-based like the other scripts: 0.1 meter per frame, with one Sec wait at a time.
	/// </summary>
	void Update () {
		Debug.Log (postscore);
		if (gamestarted) {
			start.SetActive (false);
			if(!secRunning) {
				StartCoroutine("Sec");
			}
			meter -= 0.1f;
			timeElapsed += Time.deltaTime;
			x.text = "x" + squirtTimes;
			scoreText.text = "TIME: " + FormatTime (timeElapsed);
			// Compared with the best loaded in Start, so the tint appears as soon as the current
			// run passes it.
			if (timeElapsed > bestTime) {
				string hexCode = "#FF0";
				scoreText.text = "<color=" + hexCode + ">TIME: " + FormatTime (timeElapsed) + "</color>";
			}
			// The threshold here is 75: above it a new colour comes after 1 or 2 seconds,
			// otherwise after 1 to 4.
			if (meter > 75) {
				secondsDelay = UnityEngine.Random.Range (1, 3);
			} else {
				secondsDelay = UnityEngine.Random.Range (1, 5);
			}
			if (meter >= 100) {
				Squirt ();
			} 
			if (meter <= 0) {
				// GameOver clears gamestarted, so it runs once per round.
				GameOver ();
			}
		}
		// These run even after the round ends, so the slider keeps showing the final meter value.
		GameManager ();
		Score ();
	}
	void GameOver ()
	{
		postbutton.SetActive (true);
		counter = counter + 1;
		start.SetActive (true);
		gamestarted = false;
		realObject.SetActive (true);
		realanim.Play ("RealAnimation");
		submiton.Play ("SubmitAnimation");
		// Example: after two Squirts the multiplier is 1.2, and a 30.5 s run gives floor(36.6) =
		// 36.
		score = Mathf.FloorToInt(scoreMultiplier * timeElapsed);
		// This is the default text; the branch below replaces it when the high score is beaten.
		realScore.text = "SCORE: " + score + "\nBEST: " + highscore;
		scoreText.text = "TIME: " + FormatTime(timeElapsed) + "\nBEST: " + FormatTime(bestTime);	
		PlayerPrefs.SetFloat ("Counter", counter);
		// The stored bestTime is compared before it is overwritten, so only a strictly longer run
		// counts.
		if (timeElapsed > bestTime) {
			beatBestTime = true;
			string hexCode = beatBestTime ? "#FF0" : "#FFF";
			beatBestTime = false;
			bestTime = timeElapsed;
			PlayerPrefs.SetFloat("BestTime", bestTime);
			scoreText.text = "TIME: " + FormatTime(timeElapsed) + "\n<color=" + hexCode + ">BEST: " + FormatTime(bestTime) + "</color>";
		} 
		if (score > highscore) {
			beatBestScore = true;
			string hexCode = beatBestScore ? "#FF0" : "#FFF";
			beatBestScore = false;
			highscore = score;
			PlayerPrefs.SetFloat("HighScore", highscore);
			realScore.text = "Score: " + score + "\n<color=" + hexCode + ">BEST: " + highscore + "</color>";
		} 
		// With a start of 0, the 16th finished round passes this test. Deleting the key makes the
		// next scene load count from 0 again, even if no ad was ready.
		if (counter > 15) {
			ShowInterstitial();
			PlayerPrefs.DeleteKey("Counter");
		}
		// Each threshold is checked on its own, so one run can report several achievements. The
		// score checks use highscore, so achievements earned in earlier sessions are reported
		// again after every round.
		if(timeElapsed >= 20 && Social.localUser.authenticated){
			Social.ReportProgress("ACHIEVEMENT_20_SECONDS_ID",100.0, (bool success) => {
				if (success)
				{
					Debug.Log("You've successfully logged in");
				}
				else {
					Debug.Log("Login failed for some reason");
				}
			});
		}
		if(timeElapsed >= 60 && Social.localUser.authenticated){
			Social.ReportProgress("ACHIEVEMENT_60_SECONDS_ID",100.0, (bool success) => {
				if (success)
				{
					Debug.Log("You've successfully done and achivment");
				}
				else {
					Debug.Log("Login failed for some reason");
				}
			});
		}
		if(timeElapsed >= 300 && Social.localUser.authenticated){
			Social.ReportProgress("ACHIEVEMENT_300_SECONDS_ID",100.0, (bool success) => {
				if (success)
				{
					Debug.Log("You've successfully done and achivment");
				}
				else {
					Debug.Log("Login failed for some reason");
				}
			});
		}
		if(highscore >= 500 && Social.localUser.authenticated){
			Social.ReportProgress("ACHIEVEMENT_500_POINTS_ID",100.0, (bool success) => {
				if (success)
				{
					Debug.Log("You've successfully done and achivment");
				}
				else {
					Debug.Log("Login failed for some reason");
				}
			});
		}
		if(highscore >= 1000 && Social.localUser.authenticated){
			Social.ReportProgress("ACHIEVEMENT_1000_POINTS_ID",100.0, (bool success) => {
				if (success)
				{
					Debug.Log("You've successfully done and achivment");
				}
				else {
					Debug.Log("Login failed for some reason");
				}
			});
		}
		if(highscore >= 2500 && Social.localUser.authenticated){
			Social.ReportProgress("ACHIEVEMENT_2500_POINTS_ID",100.0, (bool success) => {
				if (success)
				{
					Debug.Log("You've successfully done and achivment");
				}
				else {
					Debug.Log("Login failed for some reason");
				}
			});
		}
		if(highscore >= 5000 && Social.localUser.authenticated){
			Social.ReportProgress("ACHIEVEMENT_5000_POINTS_ID",100.0, (bool success) => {
				if (success)
				{
					Debug.Log("You've successfully done and achivment");
				}
				else {
					Debug.Log("Login failed for some reason");
				}
			});
		}
	}
	// The interstitial is released with the scene, not while it is still on screen.
	void OnDestroy () {
		interstitial.Destroy();
	}
	public void ShowInterstitial ()
	{
		// Showing is skipped when the ad has not finished loading; the request is made only once,
		// in Start.
		if (interstitial.IsLoaded()) {
			interstitial.Show();
			shown = true;
		}
		else {
			Debug.Log ("Interstitial is not ready yet.");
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

	}

	void ChangeColor () {
		// Once the meter is empty, no further recolour happens, even if a Sec wait was already
		// pending.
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
			// Pressing sets the scale to 0.05, and OnMouseUp restores it to 0.045.
			transform.localScale = new Vector3 (0.05f, 0.05f, 0.05f);
			if(GetComponent <SpriteRenderer> ().color == Color.red) {
				// An exact 0 here leads Update to call GameOver on the next frame.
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
	void OnMouseUp () {
		transform.localScale = new Vector3 (0.045f, 0.045f, 0.045f);
	}
	string FormatTime(float value)
	{
		System.TimeSpan t = System.TimeSpan.FromSeconds(value);
		return string.Format("{0:D2}:{1:D2}", t.Minutes, t.Seconds);
	}
	void Squirt()
	{
		// The meter goes back to 50 mid-bar, and each Squirt adds 0.1 to the multiplier and 1 to
		// the displayed count.
		meter = 50;
		scoreMultiplier += 0.1f;
		squirtTimes += 1;
	}
	private void RequestInterstitial()
	{
		string adUnitId = "INTERSTITIAL_AD_UNIT_ID";

		interstitial = new InterstitialAd(adUnitId);
		AdRequest request = new AdRequest.Builder().Build();

		interstitial.LoadAd(request);
	}
	public void PostScore ()
	{
		// score already holds a floored value, so the conversion loses nothing for whole values.
		postscore = Convert.ToInt64 (score);
		// The leaderboard UI opens only after a successful submit; a failure is just logged.
		Social.ReportScore(postscore, "LEADERBOARD_ID", (bool success) => {
           if (success){
                Social.ShowLeaderboardUI();
            }
            else {
                Debug.Log("Login failed for some reason");
            }
        });
	}
}
