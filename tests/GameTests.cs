/*
 * xUnit tests that play the example's scenes on the stub frame loop. Each test loads a scene,
 * moves it on with Engine.Frame and Engine.Run, taps objects or calls the scripts' button methods,
 * then checks component fields, Text values, saved PlayerPrefs and the lines the stubs print.
 * Engine, PlayerPrefs, Time and the Play Games instance are static and shared, so the constructor
 * resets them before each test and parallel runs are turned off. Time is counted in frames of 1/60
 * s at the current time scale, so S seconds are S × 60 frames.
 */
using System;
using System.IO;
using System.Reflection;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test loads its scene through the example's loader and plays it as a player would.
/// </summary>
public class GameTests {
	/// <summary>
	/// Collects all that the stubs print on standard output, so tests can assert on printed lines
	/// and their order.
	/// </summary>
	StringWriter output = new StringWriter ();

	public GameTests () {
		Console.SetOut (output);
		// Debug.Log writes to standard error, which is thrown away here.
		Console.SetError (TextWriter.Null);
		Engine.loader = Scenes.Load;
		// Saved values live in a file in the working folder and would carry over from earlier
		// tests; DeleteAll empties it.
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		// A fresh instance, so that sign-in, scores and achievements from an earlier test do not
		// carry over.
		PlayGamesPlatform.Instance = new PlayGamesPlatform ();
	}
	/// <summary>
	/// Taps and runs one frame, in which OnMouseDown reaches the target before any Update.
	/// </summary>
	static void Tap (GameObject target) {
		Engine.Tap (target);
		Engine.Frame ();
	}
	// After the next colour change, a 3 s delay set for the next wait holds the colour for 2.5 s.
	static void AssertColourHolds (SpriteRenderer circle, Action<float> setDelay) {
		circle.color = Color.white;
		// Loops until the game itself changes the colour; it never ends if the colour never
		// changes.
		while (circle.color == Color.white) {
			Engine.Frame ();
		}
		circle.color = Color.white;
		setDelay (3);
		// 2.5 s is 150 frames, short of the 3 s delay, so the colour must still be white.
		Engine.Run (2.5f);
		Assert.Equal (Color.white, circle.color);
	}
	static SecondTry PlayMain2 () {
		Engine.Load ("main2");
		// 1.1 s is 66 frames, long enough for the intro, after which MainButton is active again
		// and Find can see it.
		Engine.Run (1.1f);
		return GameObject.Find ("MainButton").GetComponent<SecondTry> ();
	}

	[Fact]
	public void RoundDrainsChangesColourAndShowsTimeInYellowPastTheBest () {
		PlayerPrefs.SetFloat ("BestTime", 2);
		SecondTry round = PlayMain2 ();
		float meter = round.meter;
		Engine.Frame ();
		Assert.Equal (meter - 0.1f, round.meter, 4);
		Assert.Equal ("TIME: 00:00", round.scoreText.text);
		Engine.Run (2.5f);
		SpriteRenderer circle = round.GetComponent<SpriteRenderer> ();
		Assert.NotEqual (Color.white, circle.color);
		// The elapsed 2.5 s is past the saved best of 2, hence the yellow colour tag.
		Assert.StartsWith ("<color=#FF0>TIME: 00:02", round.scoreText.text);
		AssertColourHolds (circle, delay => round.secondsDelay = delay);
	}

	[Fact]
	public void GreenAddsTwoBlueFiveAFullMeterRaisesTheMultiplierAndRedEndsTheRound () {
		SecondTry round = PlayMain2 ();
		SpriteRenderer circle = round.GetComponent<SpriteRenderer> ();
		float meter = round.meter;
		circle.color = Color.green;
		Tap (round.gameObject);
		// A green tap adds 2 and the same frame drains 0.1, so +1.9; a blue tap then adds 5 - 0.1
		// = 4.9, making +6.8 in all.
		Assert.Equal (meter + 1.9f, round.meter, 4);
		circle.color = Color.blue;
		Tap (round.gameObject);
		Assert.Equal (meter + 6.8f, round.meter, 4);
		// Blue taps until the multiplier leaves 1; the meter then stands at 50 and the multiplier
		// at 1.1.
		while (round.scoreMultiplier == 1) {
			circle.color = Color.blue;
			Tap (round.gameObject);
		}
		Assert.Equal (50, round.meter);
		Assert.Equal (1.1f, round.scoreMultiplier, 4);
		Engine.Frame ();
		Assert.Equal ("x1", round.x.text);
		circle.color = Color.red;
		Tap (round.gameObject);
		// A red tap ends the round; afterwards a green tap leaves the meter unchanged.
		Assert.False (round.gamestarted);
		meter = round.meter;
		circle.color = Color.green;
		Tap (round.gameObject);
		Assert.Equal (meter, round.meter);
	}

	[Fact]
	public void GameOverShowsScoreAndBestSavesThemAndCountsTheRound () {
		SecondTry round = PlayMain2 ();
		while (round.gamestarted) {
			Engine.Frame ();
		}
		// timeElapsed is private, so it is read by reflection; the saved best must equal these
		// unrounded seconds.
		float seconds = (float) typeof (SecondTry).GetField ("timeElapsed", BindingFlags.Instance | BindingFlags.NonPublic).GetValue (round);
		Assert.Equal ("TIME: 00:08\n<color=#FF0>BEST: 00:08</color>", round.scoreText.text);
		Assert.Equal ("Score: 8\n<color=#FF0>BEST: 8</color>", round.realScore.text);
		Assert.Equal (seconds, PlayerPrefs.GetFloat ("BestTime"));
		Assert.Equal (8, PlayerPrefs.GetFloat ("HighScore"));
		Assert.Equal (1, PlayerPrefs.GetFloat ("Counter"));
		Assert.NotNull (GameObject.Find ("Submit"));
		Assert.DoesNotContain ("interstitial shown", output.ToString ());
	}

	[Fact]
	public void WorseRoundLeavesTheBestAloneAndTheSixteenthShowsTheInterstitial () {
		PlayerPrefs.SetFloat ("BestTime", 100);
		PlayerPrefs.SetFloat ("HighScore", 100);
		PlayerPrefs.SetFloat ("Counter", 15);
		SecondTry round = PlayMain2 ();
		round.GetComponent<SpriteRenderer> ().color = Color.red;
		Tap (round.gameObject);
		// A best of 100 s shows as 01:40 with no yellow tag, since this round did not beat it.
		Assert.Equal ("TIME: 00:00\nBEST: 01:40", round.scoreText.text);
		Assert.Equal ("SCORE: 0\nBEST: 100", round.realScore.text);
		Assert.Equal (100, PlayerPrefs.GetFloat ("BestTime"));
		Assert.Equal (100, PlayerPrefs.GetFloat ("HighScore"));
		Assert.EndsWith ("interstitial shown\n", output.ToString ());
		Assert.Equal (0, PlayerPrefs.GetFloat ("Counter"));
		// DoorClick and then one frame, which loads the next scene, leave the interstitial
		// destroyed.
		GameObject.Find ("Door").GetComponent<Door> ().DoorClick ();
		Engine.Frame ();
		Assert.EndsWith ("interstitial destroyed\n", output.ToString ());
	}

	[Fact]
	public void ScoreUsesTheMultiplierAndAchievementsTheTimeAndTheSavedBest () {
		// A frame of the first menu signs in to Play Games, and the stub keeps achievements only
		// while signed in.
		Engine.Load ("1st menu");
		Engine.Frame ();
		PlayerPrefs.SetFloat ("HighScore", 600);
		SecondTry round = PlayMain2 ();
		// Each pass is the tap frame plus 29 frames, 30 frames or 0.5 s, so 42 passes are 21 s of
		// taps, past 20 seconds.
		for (int i = 0; i < 42; i++) {
			round.GetComponent<SpriteRenderer> ().color = Color.blue;
			Tap (round.gameObject);
			Engine.Run (29 / 60f);
		}
		round.GetComponent<SpriteRenderer> ().color = Color.red;
		Tap (round.gameObject);
		// The round scores only 23, so the 500-points achievement must come from the saved best of
		// 600.
		Assert.Equal ("SCORE: 23\nBEST: 600", round.realScore.text);
		Social.ShowAchievementsUI ();
		Assert.Contains ("achievements: ACHIEVEMENT_20_SECONDS_ID, ACHIEVEMENT_500_POINTS_ID\n", output.ToString ());
	}

	[Fact]
	public void PostScorePostsAndOpensTheLeaderboardOnlyWhileSignedIn () {
		SecondTry round = PlayMain2 ();
		while (round.gamestarted) {
			Engine.Frame ();
		}
		// Not signed in yet in this test, so nothing is posted; after Authenticate the score of 8
		// is kept and the leaderboard printed.
		round.PostScore ();
		Assert.DoesNotContain ("leaderboard", output.ToString ());
		Social.localUser.Authenticate (success => { });
		round.PostScore ();
		Assert.Contains ("leaderboard: LEADERBOARD_ID 8", output.ToString ());
	}

	[Fact]
	public void ThoughtEveryTenSecondsOfPlayAndAnotherTryAfterGameOver () {
		SecondTry round = PlayMain2 ();
		Text think = GameObject.Find ("Think").GetComponent<Text> ();
		// Blue taps keep the round alive; each pass is 31 frames, so Think stays empty through the
		// first 19 checks, about 9.3 s after PlayMain2, and holds a thought after 21 passes, about
		// 10.9 s.
		for (int i = 0; i < 21; i++) {
			if (i < 19) {
				Assert.Equal ("", think.text);
			}
			round.GetComponent<SpriteRenderer> ().color = Color.blue;
			Tap (round.gameObject);
			Engine.Run (0.5f);
		}
		Assert.NotEqual ("", think.text);
		Assert.NotEqual ("May i have another try?", think.text);
		round.GetComponent<SpriteRenderer> ().color = Color.red;
		Tap (round.gameObject);
		// Ten seconds after the red tap ends the round, Think asks for another try.
		Engine.Run (10);
		Assert.Equal ("May i have another try?", think.text);
	}

	[Fact]
	public void IntroHidesTheRoundThenShowsItWithItsAnimations () {
		Engine.Load ("main2");
		Animator circle = GameObject.Find ("MainButton").GetComponent<Animator> ();
		Engine.Frame ();
		foreach (string name in new[] { "MainButton", "Start", "Slider", "Think", "Score Text" }) {
			Assert.Null (GameObject.Find (name));
		}
		Engine.Run (1.1f);
		// After 1.1 s all but Start are active again, and the four animations started in this
		// order.
		foreach (string name in new[] { "MainButton", "Slider", "Think", "Score Text" }) {
			Assert.NotNull (GameObject.Find (name));
		}
		Assert.Contains ("MainButton plays CircleAnimation\nSlider plays CSlideAnimation\nScore Text plays ScoreTextAnimation\nx plays xAnimation\n", output.ToString ());
		Engine.Run (1.5f);
		Assert.True (circle.enabled);
		Engine.Run (0.6f);
		Assert.False (circle.enabled);
	}

	[Fact]
	public void RestartRemovesTheBannerPlaysTheExitAndReloadsOneSecondLater () {
		Engine.Load ("main2");
		Engine.Frame ();
		Assert.Contains ("banner BANNER_AD_UNIT_ID at Bottom", output.ToString ());
		GameObject restart = GameObject.Find ("Restart");
		Tap (restart);
		// One frame after the tap, the banner is destroyed before the exit animations are set, in
		// this order.
		Assert.Contains ("banner destroyed\nMainButton size = True\nSlider IsActive = True\nScore Text IsActive = True\nThink IsActive = True\nSubmit IsActive = True\n", output.ToString ());
		// The reload comes between 0.9 s and 1.1 s after the tap; a new Restart object shows the
		// scene was rebuilt.
		Engine.Run (0.9f);
		Assert.Same (restart, GameObject.Find ("Restart"));
		Engine.Run (0.2f);
		Assert.Equal ("main2", Engine.level);
		Assert.NotSame (restart, GameObject.Find ("Restart"));
	}

	[Fact]
	public void DoorHidesTheBannerStopsTheMusicAndGoesBackToTheFirstMenu () {
		Engine.Load ("main2");
		Engine.Frame ();
		GameObject.Find ("Door").GetComponent<Door> ().DoorClick ();
		Assert.Contains ("banner hidden", output.ToString ());
		// GameMusic is gone at once, while the level changes only on the next frame, because
		// Application.LoadLevel just sets Engine.nextLevel.
		Assert.Null (GameObject.Find ("GameMusic"));
		Engine.Frame ();
		Assert.Equal ("1st menu", Engine.level);
	}

	[Fact]
	public void DialogIntroPlaysBothDialogsThenLoadsTheRound () {
		Engine.Load ("main");
		Engine.Frame ();
		Assert.Contains ("Dialog1 plays Dialog11Animation\nDialog2 plays Dialog22Animation\n", output.ToString ());
		// The round scene comes between 3.4 s and 3.6 s after the dialogs start.
		Engine.Run (3.4f);
		Assert.Equal ("main", Engine.level);
		Engine.Run (0.2f);
		Assert.Equal ("main2", Engine.level);
	}

	[Fact]
	public void MenusMoveBetweenTheScenesAndQuit () {
		// Calls a button method on the Menu object's component, runs one frame so that a queued
		// scene change takes place, and gives the level.
		string Click<T> (Action<T> click) where T : Component {
			click (GameObject.Find ("Menu").GetComponent<T> ());
			Engine.Frame ();
			return Engine.level;
		}
		Engine.Load ("1st menu");
		Assert.Equal ("menu", Click<Menu> (menu => menu.Play ()));
		Assert.Equal ("learn", Click<LoadLevel> (menu => menu.Klick ()));
		Assert.Equal ("main", Click<learn> (menu => menu.Learn ()));
		Engine.Load ("menu");
		Assert.Equal ("Leaderboard", Click<Menu> (menu => menu.Leaderboards ()));
		Assert.Equal ("audiosettings", Click<Menu> (menu => menu.Settings ()));
		Assert.Equal ("1st menu", Click<Menu> (menu => menu.Back ()));
		Click<Menu> (menu => menu.Quit ());
		Assert.True (Engine.quit);
	}

	[Fact]
	public void PlayGamesSignsInOnStartAndFromTheLeaderboardMenu () {
		Engine.Load ("1st menu");
		Engine.Frame ();
		Assert.True (Social.localUser.authenticated);
		Engine.Load ("Leaderboard");
		Engine.Frame ();
		Leaderboard leaderboard = GameObject.Find ("Menu").GetComponent<Leaderboard> ();
		// SignOut and LogIn switch sign-in off and on; nothing has been reported, so both lists
		// print empty.
		leaderboard.SignOut ();
		Assert.False (Social.localUser.authenticated);
		leaderboard.LogIn ();
		Assert.True (Social.localUser.authenticated);
		leaderboard.ShowLeaderboard ();
		leaderboard.ShowAchievments ();
		Assert.Contains ("leaderboard: \nachievements: \n", output.ToString ());
	}

	[Fact]
	public void AttractCircleStartsOnAKeyAndSavesANewBestInYellow () {
		Engine.Load ("1st menu");
		Engine.Run (1);
		Button circle = GameObject.Find ("Circle").GetComponent<Button> ();
		Assert.Equal (50, circle.meter);
		Engine.Key ();
		Engine.Frame ();
		Assert.True (circle.gamestarted);
		Assert.Null (GameObject.Find ("Start"));
		SpriteRenderer sprite = circle.GetComponent<SpriteRenderer> ();
		AssertColourHolds (sprite, delay => circle.secondsDelay = delay);
		while (circle.gamestarted) {
			Engine.Frame ();
		}
		// An undisturbed round lasts over 8 s, more than the saved best, which the constructor
		// cleared to 0, so it is saved.
		Assert.True (PlayerPrefs.GetFloat ("BestTime") > 8);
		// Start comes back between 1.9 s and 2.1 s after the round ends.
		Engine.Run (1.9f);
		Assert.Null (GameObject.Find ("Start"));
		Engine.Run (0.2f);
		Assert.NotNull (GameObject.Find ("Start"));
		Assert.Equal ("TIME: 00:08\n<color=#FF0>BEST: 00:08</color>", circle.scoreText.text);
		Engine.Key ();
		Engine.Frame ();
		// A second key restarts at 50, less the 0.1 drained in that frame.
		Assert.Equal (49.9f, circle.meter, 4);
		sprite.color = Color.red;
		Tap (circle.gameObject);
		Assert.False (circle.gamestarted);
	}

	[Fact]
	public void PracticeRoundDrainsChangesColourAndEndsOnRedWithANewBest () {
		PlayerPrefs.SetFloat ("BestTime", 1);
		Engine.Load ("learn");
		Engine.Frame ();
		SecondTry2 round = GameObject.Find ("MainButton").GetComponent<SecondTry2> ();
		// 49.9 after one frame: the practice round starts at once, without a key.
		Assert.Equal (49.9f, round.meter, 4);
		Engine.Run (2);
		Assert.NotEqual (Color.white, round.GetComponent<SpriteRenderer> ().color);
		round.GetComponent<SpriteRenderer> ().color = Color.red;
		// Red tap, then one more frame before checking the end and the new 2 s best over the saved
		// 1 s.
		Tap (round.gameObject);
		Engine.Frame ();
		Assert.False (round.gamestarted);
		Assert.Equal ("TIME: 00:02\n<color=#FF0>BEST: 00:02</color>", round.scoreText.text);
		Assert.NotNull (GameObject.Find ("Start"));
	}

	[Fact]
	public void ResetDeletesEverySavedKey () {
		PlayerPrefs.SetFloat ("BestTime", 5);
		PlayerPrefs.SetFloat ("Counter", 3);
		Engine.Load ("audiosettings");
		Engine.Frame ();
		GameObject.Find ("Menu").GetComponent<reset> ().Reset ();
		Assert.Equal (0, PlayerPrefs.GetFloat ("BestTime"));
		Assert.Equal (0, PlayerPrefs.GetFloat ("Counter"));
	}

	[Fact]
	public void MuteSwapsTheSoundSpriteAndTheTexture () {
		Engine.Load ("audiosettings");
		Engine.Frame ();
		MuteSprite mute = GameObject.Find ("Menu").GetComponent<MuteSprite> ();
		Image sound = GameObject.Find ("Sound").GetComponent<Image> ();
		// ChangeImage swaps between the on and off sprites and leaves any other sprite as it is.
		mute.ChangeImage (sound);
		Assert.Equal ("off", sound.sprite.name);
		mute.ChangeImage (sound);
		Assert.Equal ("on", sound.sprite.name);
		sound.sprite = new Sprite { name = "other" };
		mute.ChangeImage (sound);
		Assert.Equal ("other", sound.sprite.name);
		Tap (GameObject.Find ("Mute"));
		Assert.Equal ("off", GameObject.Find ("Mute").GetComponent<GUITexture> ().texture.name);
	}

	[Fact]
	public void SocialLinksOpenTheirPages () {
		Engine.Load ("1st menu");
		Engine.Frame ();
		URL url = GameObject.Find ("Menu").GetComponent<URL> ();
		url.Facebook ();
		url.VK ();
		url.Twitter ();
		Assert.Contains ("open https://www.facebook.com/profile.php?id=000000000000000&pnref=story\nopen http://vk.com/sampledeveloper\nopen https://twitter.com/SampleDeveloper\n", output.ToString ());
	}

	[Fact]
	public void SlowMotionEasesToTheTargetAlsoFromAStop () {
		Engine.Load ("main2");
		Engine.Frame ();
		TimeManager manager = GameObject.Find ("TimeManager").GetComponent<TimeManager> ();
		// The scale does not jump to the target but reaches 0.5 within 2 s.
		manager.ManipulateTime (0.5f, 1);
		Assert.Equal (1, Time.timeScale);
		Engine.Run (2);
		Assert.Equal (0.5f, Time.timeScale);
		Time.timeScale = 0;
		// At a scale of 0 the stub's frames add no time; the test expects the scale at 0.1 at
		// once, then at 1 within 10 s.
		manager.ManipulateTime (1, 1);
		Assert.Equal (0.1f, Time.timeScale);
		Engine.Run (10);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void PixelPerfectScaleIsScreenHeightOver800 () {
		// scale is static and outlives earlier tests, so it is set to 1 first; after main2 sets a
		// height of 1600 it must be 1600 / 800 = 2.
		PixelPerfectCamera.scale = 1;
		Engine.Load ("main2");
		Engine.Frame ();
		Assert.Equal (2, PixelPerfectCamera.scale);
	}
}
