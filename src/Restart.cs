/*
 * Requests a bottom smart banner when the scene starts. Clicking the object destroys the banner,
 * triggers the size and GUI animator flags, and reloads "main2" one second later. Door.DoorClick
 * calls Hide and also reaches bannerView directly.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GooglePlayGames;
using GoogleMobileAds.Api;

public class Restart : MonoBehaviour {

	public Animator anim4;
	public bool isit;
	public Animator animgui;
	public Animator animgui2;
	public Animator animgui3;
	public Animator submit;
	public BannerView bannerView;

	// Use this for initialization
	void Start () 
	{
		RequestBanner ();

	}
	public void Hide ()
	{
		bannerView.Hide ();
	}
	void OnMouseDown () 
	{
		// The banner is destroyed before the scene change so it does not stay on screen over
		// "main2".
		bannerView.Destroy ();
		anim4.enabled = true;
		anim4.SetBool ("size", true);
		animgui.SetBool ("IsActive", true);
		animgui2.SetBool ("IsActive", true);
		animgui3.SetBool ("IsActive", true);
		submit.SetBool ("IsActive", true);
		StartCoroutine("GUIwait");
	}
	IEnumerator GUIwait ()
	{
		// The one-second wait gives the triggered exit animations time to play before the reload.
		yield return new WaitForSeconds(1);
		Application.LoadLevel("main2");
		StopCoroutine("GUIwait");
	}
	private void RequestBanner()
	{
		string adUnitId = "BANNER_AD_UNIT_ID";
		
		bannerView = new BannerView (adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder().Build();
		
		bannerView.LoadAd(request);
	}
}
