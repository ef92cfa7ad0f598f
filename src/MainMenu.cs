/*
 * Drives the main menu. On wake it shows a banner ad and keeps the screen on, on enable it decides
 * whether to show the rate dialog, and on Start it activates the Google Play Games platform and
 * signs the user in. The buttons open store pages, show achievements and leaderboards, or quit
 * through an exit dialog that Escape brings up. Play shows an interstitial, swaps cameras, and
 * after a 4 s loading screen switches to vehicle selection.
 */
using UnityEngine;
using ChartboostSDK;

using GooglePlayGames.BasicApi;
using GooglePlayGames;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

public class MainMenu : MonoBehaviour
{
    private Camera maincamera;
	public GameObject Loading;
	public GameObject VehicleSelction;
	public GameObject MainMenupanel;
	public GameObject vehicleselectionscript;
	public GameObject mainmenuscript;
	public AudioClip click;
	public GameObject playbtn;
	public GameObject morebtn;
	public GameObject ratebtn;
	public GameObject exitdialoge;
	public GameObject maincamera11;
	public GameObject cam;
	public GameObject RateUsDialog;
	private void Awake()
	{
		AdsController.instance.ShowBannerTL ();
		maincamera = Camera.main;
		Screen.sleepTimeout= -1;
	}
	private void OnEnable()
	{
		// The counter starts at 1 and goes up on every enable, so the dialog appears on the 3rd,
		// 6th and 9th enable, and so on. It stops once AlreadyRated is 1.
		int rateDialogCount = PlayerPrefs.GetInt ("ShowRateDialog",1);
		int alreadyRated = PlayerPrefs.GetInt ("AlreadyRated");
		if (alreadyRated ==1) {
			RateUsDialog.SetActive (false);
		}
		if (alreadyRated == 0 && rateDialogCount%3==0) {
			ShowRateDialog ();
		}
			rateDialogCount++;
		PlayerPrefs.SetInt ("ShowRateDialog", rateDialogCount);
	}
	public void ShowRateDialog()
	{
		RateUsDialog.SetActive (true);
	}

	public void ShowAchievement()
	{
		Debug.Log ("Achievements");
		Social.ShowAchievementsUI ();
	}
	public void ShowLeaderBoard()
	{
		Social.ShowLeaderboardUI ();
	}
	void Start()
	{
		// Restores normal time in case the previous scene left it frozen, which also lets the 4 s
		// in Wait pass.
		Time.timeScale = 1;
		 GooglePlayGames.PlayGamesPlatform.Activate ();

		// The callback receives the sign-in result, and the popup placement is only set after a
		// successful sign-in.
		Social.localUser.Authenticate ((bool success) => {
			if(success){
				Debug.Log("Login Success");
				// Set the gravity of the account picker and popups.

				((PlayGamesPlatform)Social.Active).SetGravityForPopups(Gravity.BOTTOM);
			} else {
				Debug.Log("Login Failed");
			}
		});
	}
	void Update()
	{
		// GetKey is true on every frame the key is held, so this applies the same panel state
		// again each frame.
		if (Input.GetKey(KeyCode.Escape))
		{	playbtn.SetActive (false);
			morebtn.SetActive (false);
			ratebtn.SetActive (false);
			exitdialoge.SetActive (true);

		}
	}
	void playClickSound()
	{
			GetComponent<AudioSource>().PlayOneShot(click);
	}
	public void RateUsLink()
	{
		// Marks the player as rated, so OnEnable never shows the dialog again; RateUsButton does
		// the same.
		PlayerPrefs.SetInt ("AlreadyRated", 1);
		playClickSound();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.seltetra.Superheroes.Flying.Helicopter");
		RateUsDialog.SetActive (false);
	}
	public void RateUsButton()
	{


		PlayerPrefs.SetInt ("AlreadyRated", 1);
		playClickSound();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.seltetra.Superheroes.Flying.Helicopter");
	}
	public void MoreAppsButton()
	{
		playClickSound();
		Application.OpenURL("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID&hl=en");
	}
	public void Exit()
	{
	}
	public void ExitDialogYesButton()
	{
	 playClickSound();
	 Application.Quit();
	}
	public void ExitDialogNoButton()
	{
	 playClickSound();
	 // Restores the three buttons that the Escape handler hid.
	 playbtn.SetActive (true);
	 morebtn.SetActive (true);
	 ratebtn.SetActive (true);
	 exitdialoge.SetActive (false);
	}
	public void Play()
	{
		
		AdsController.instance.ShowIntertestial ();
		AdmobScript.instance.HideBannerView ();
	cam.SetActive (false);
		maincamera11.SetActive (true);



		playClickSound ();
		Loading.SetActive (true);
		StartCoroutine(Wait());

		
	}
	IEnumerator Wait()
	{
		// This is scaled time, and Loading stays on screen for these 4 s before vehicle selection
		// replaces the menu panels.
		yield return new WaitForSeconds(4);
		VehicleSelction.SetActive(true);
		vehicleselectionscript.SetActive (true);
		mainmenuscript.SetActive (false);
		MainMenupanel.SetActive(false);
		Loading.SetActive (false);
		this.StopCoroutine ("wait");
	}
	public void FB()
{
	Application.OpenURL("https://www.facebook.com/SelteTra/?ref=br_rs");
}
	public void Inhouse()
{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.seltetra.carstunts2018.enjoyable.racing&hl=en");
	}
}
