/*
 * Runs the entry sequence for the play scene. Awake looks up the circle, slider, "Think" text,
 * start and score objects by name, and Start then hides them all. One second later, GUIwait shows
 * them again and plays their entry clips. The lookups must run before the objects are deactivated,
 * because GameObject.Find does not return inactive objects. Nothing here assigns anim4, so it has
 * to be set in the Inspector.
 */
using UnityEngine;
using System.Collections;

public class GameManager2 : MonoBehaviour {
    public GameObject start;
    public GameObject button;
    public GameObject bar;
    public GameObject text;
    public Animator anim, anim2, anim4;
    private int firstlaunch;
    public GameObject scoreText;
    public GameObject gamemanager2;
    public Animator anim3;
	// Use this for initialization
	void Awake () {
        text = GameObject.Find("Think");
        button = GameObject.Find("MainButton");
		start = GameObject.Find ("Start");
        bar = GameObject.Find("Slider");
		anim = GameObject.Find("MainButton").GetComponent<Animator> ();
		anim2 = GameObject.Find ("Slider").GetComponent<Animator> ();
        anim3 = GameObject.Find("Score Text").GetComponent<Animator>();
        scoreText = GameObject.Find("Score Text");
		
	}
	void Start () {
        button.SetActive(false);
		// Start is hidden here and never re-shown in this class; SecondTry.GameOver reactivates
		// it.
		start.SetActive (false);
        bar.SetActive(false);
        text.SetActive(false);
        scoreText.SetActive(false);
		StartCoroutine("GUIwait");
    }
    IEnumerator GUIwait ()
    {
        yield return new WaitForSeconds(1);
        button.SetActive(true);
        bar.SetActive(true);
        text.SetActive(true);
        scoreText.SetActive(true);
        anim.Play("CircleAnimation");
        anim2.Play("CSlideAnimation");
        anim3.Play("ScoreTextAnimation");
        anim4.Play("xAnimation");
        StartCoroutine("GUIwait2");
        StopCoroutine("GUIwait");
    }
    IEnumerator GUIwait2()
    {
        yield return new WaitForSeconds(2f);
        // Two seconds after its entry clip starts, the circle's animator is turned off, so it
        // stops writing the properties its clip animates.
        anim.enabled = false;
        StopCoroutine("GUIwait2");
    }
}
