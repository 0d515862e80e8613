// The game's scenes, made in code in place of scene files: each scene's objects in order, with the fields
// that the Inspector would set. Sprites and textures are blank placeholders named on and off.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Engine.Load clears Engine.objects and then calls Load through Engine.loader, so each branch
/// builds on an empty scene. Objects are added in creation order, which is the order in which their
/// behaviours get Awake, Start and Update and in which the example prints them.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Static, so the same sprite and texture instances outlive scene reloads; only their names, on
	/// and off, are read by the example and the tests.
	/// </summary>
	static Sprite spriteOn = new Sprite { name = "on" }, spriteOff = new Sprite { name = "off" };
	static Texture2D textureOn = new Texture2D { name = "on" }, textureOff = new Texture2D { name = "off" };

	/// <summary>
	/// The GameObject constructor adds the object to Engine.objects, so a label is in the scene as
	/// soon as it is made.
	/// </summary>
	static Text Label (string name, string text) {
		Text label = new GameObject (name).AddComponent<Text> ();
		label.text = text;
		return label;
	}
	/// <summary>
	/// A name that matches no branch builds nothing and leaves an empty scene.
	/// </summary>
	public static void Load (string level) {
		if (level == "1st menu") {
			GameObject menu = new GameObject ("Menu");
			menu.AddComponent<Menu> ();
			menu.AddComponent<Login> ();
			menu.AddComponent<URL> ();
			GameObject circle = new GameObject ("Circle");
			circle.AddComponent<SpriteRenderer> ();
			Button button = circle.AddComponent<Button> ();
			Label ("Start", "Start");
			button.bar = new GameObject ("Slider").AddComponent<Slider> ();
			button.scoreText = Label ("Score Text", "");
		} else if (level == "menu") {
			GameObject menu = new GameObject ("Menu");
			menu.AddComponent<Menu> ();
			menu.AddComponent<LoadLevel> ();
		} else if (level == "learn") {
			GameObject circle = new GameObject ("MainButton");
			circle.AddComponent<SpriteRenderer> ();
			SecondTry2 round = circle.AddComponent<SecondTry2> ();
			// Set inactive before any frame runs, so GameObject.Find ("Start") gives null until
			// something activates it; only this field keeps a reference to it.
			round.start = Label ("Start", "Start").gameObject;
			round.start.SetActive (false);
			round.bar = new GameObject ("Slider").AddComponent<Slider> ();
			round.scoreText = Label ("Score Text", "");
			new GameObject ("Menu").AddComponent<learn> ();
		} else if (level == "main") {
			GameManager manager = new GameObject ("GameManager").AddComponent<GameManager> ();
			manager.gmanim = new GameObject ("Dialog1").AddComponent<Animator> ();
			manager.gmanim2 = new GameObject ("Dialog2").AddComponent<Animator> ();
		} else if (level == "main2") {
			// Set before the camera is built; with 1600 the test expects a pixel-perfect scale of
			// 2.
			Screen.height = 1600;
			GameObject camera = new GameObject ("Main Camera");
			camera.AddComponent<Camera> ().orthographic = true;
			camera.AddComponent<PixelPerfectCamera> ();
			GameObject music = new GameObject ("GameMusic");
			new GameObject ("Musicanim").AddComponent<Animator> ();
			GameObject circle = new GameObject ("MainButton");
			circle.AddComponent<SpriteRenderer> ();
			// This Animator on MainButton is shared: restart.anim4 gets the same one below.
			Animator circleAnimator = circle.AddComponent<Animator> ();
			SecondTry round = circle.AddComponent<SecondTry> ();
			round.music = music;
			round.bar = new GameObject ("Slider").AddComponent<Slider> ();
			Label ("Start", "Start");
			round.scoreText = Label ("Score Text", "");
			round.x = Label ("x", "");
			round.realScore = Label ("Realscore", "");
			round.postbutton = Label ("Submit", "Submit").gameObject;
			Text think = Label ("Think", "");
			think.gameObject.AddComponent<RandomText> ();
			Restart restart = new GameObject ("Restart").AddComponent<Restart> ();
			new GameObject ("Door").AddComponent<Door> ().advert = restart.gameObject;
			new GameObject ("TimeManager").AddComponent<TimeManager> ();
			GameManager2 intro = new GameObject ("GameManager2").AddComponent<GameManager2> ();
			// These Animators go on objects made above, and AddComponent names each after its
			// object, so their printed lines start with Realscore, Submit, Slider, Score Text,
			// Think and x.
			round.realanim = round.realScore.gameObject.AddComponent<Animator> ();
			round.submiton = round.postbutton.AddComponent<Animator> ();
			restart.anim4 = circleAnimator;
			restart.animgui = round.bar.gameObject.AddComponent<Animator> ();
			restart.animgui2 = round.scoreText.gameObject.AddComponent<Animator> ();
			restart.animgui3 = think.gameObject.AddComponent<Animator> ();
			// The same Animator as round.submiton, not a second one.
			restart.submit = round.submiton;
			intro.anim4 = round.x.gameObject.AddComponent<Animator> ();
		} else if (level == "Leaderboard") {
			GameObject menu = new GameObject ("Menu");
			menu.AddComponent<Leaderboard> ();
			menu.AddComponent<Menu> ();
		} else if (level == "audiosettings") {
			GameObject menu = new GameObject ("Menu");
			menu.AddComponent<Menu> ();
			menu.AddComponent<reset> ();
			MuteSprite muteSprite = menu.AddComponent<MuteSprite> ();
			muteSprite.spriteToChangeTo = spriteOn;
			muteSprite.spriteToChangeTo2 = spriteOff;
			new GameObject ("Sound").AddComponent<Image> ().sprite = spriteOn;
			GameObject mute = new GameObject ("Mute");
			Change change = mute.AddComponent<Change> ();
			// The GUITexture's texture and change.on start as the same texture, named on;
			// change.mute holds the off one.
			change.image = mute.AddComponent<GUITexture> ();
			change.image.texture = change.on = textureOn;
			change.mute = textureOff;
		}
	}
}
