/*
 * Plays two dialog animations on scene start and loads "main2" after 3.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {

	public Animator gmanim;
	public Animator gmanim2;
	// Use this for initialization
	void Start () {

		gmanim.Play ("Dialog11Animation");
		gmanim2.Play ("Dialog22Animation");
		StartCoroutine ("Wait");
	}
	IEnumerator Wait ()
	{
		yield return new WaitForSeconds(3.5f);
		Application.LoadLevel("main2");
		StopCoroutine("Wait");
	}
}
