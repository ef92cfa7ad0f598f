/*
 * Runs once when the game-over screen starts. It reads the outcome, level, time and earning that
 * gameplay left in PlayerPrefs, adds Earning into TotalEarning, and shows the matching panel with
 * its sound. A completed level also reports achievements and the leaderboard score, advances
 * UnlockedLevel and may open the rate dialog. The button handlers show the loading panel, wait two
 * seconds in a coroutine, then load FreeRide or Mainmenu. Next first raises Level by one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class FinalGameOver : MonoBehaviour
{
	public GameObject crash, timeUp, levelComplete, loading, earningTxt, totalEarningTxt, timeTxt,dialog;
	public AudioClip levelCompleteClip, CrashClip;
	public int totalEarning;

	public Text skippedLevelText;
	public GameObject levelSkippedDialog,NextButtonSkip;
	/// <summary>
	/// Level 10 hides the skip dialog's next button; any other level leaves that button as the
	/// scene set it.
	/// </summary>
	private void Awake() {
		if (PlayerPrefs.GetInt("Level") == 10) {
			NextButtonSkip.SetActive (false);
		} 
	}
	void Start()
	{
		// For example, TotalEarning 500 and Earning 120 store 620 here, before any achievement
		// bonus below is added.
		totalEarning = PlayerPrefs.GetInt ("TotalEarning") + PlayerPrefs.GetInt ("Earning");

		PlayerPrefs.SetInt ("TotalEarning", totalEarning);
		timeTxt.transform.GetComponent<Text> ().text = " " + PlayerPrefs.GetInt ("Time") + " Sec";
		earningTxt.transform.GetComponent<Text> ().text = " $ " + PlayerPrefs.GetInt ("Earning");

		// GameOver holds one string, so at most one outcome branch runs, and an unknown value
		// shows no panel.
		if (PlayerPrefs.GetString ("GameOver") == "TimeUp") {
			AdsController.instance.ShowIntertestial();
			playCrashSound ();
			timeUp.SetActive (true);

		}
		if (PlayerPrefs.GetString ("GameOver") == "Crash") {
			playCrashSound ();
			crash.SetActive (true);
		}
		if (PlayerPrefs.GetString ("GameOver") == "LevelComplete") {
			
			playCompleteSound ();
			if (PlayerPrefs.GetInt ("Level") == 1) {

				// The callback adds the 1000 bonus whatever its success flag says, reading
				// TotalEarning when it runs.
				Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_1", 100.0f, (bool success) =>
				{
					PlayerPrefs.SetInt ("TotalEarning", PlayerPrefs.GetInt ("TotalEarning") + 1000);
					
				});

			}


			if (PlayerPrefs.GetInt ("Level") == 15) {

				Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_15", 100.0f, (bool success) =>
				{
					PlayerPrefs.SetInt ("TotalEarning", PlayerPrefs.GetInt ("TotalEarning") + 1000);
					
				});

			}
            // Replaying an earlier level leaves UnlockedLevel alone; for example, Level 4 with
            // UnlockedLevel 4 makes it 5.
            if (PlayerPrefs.GetInt("UnlockedLevel") == PlayerPrefs.GetInt("Level"))
            {
                PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel")+1);
            }


			// The rate dialog can appear on levels 3, 6, 9 and so on, but only once, because
			// RateUs is set to 1 and this class never clears it.
			if (PlayerPrefs.GetInt ("Level") % 3 == 0 &&PlayerPrefs.GetInt("RateUs") ==0 ) {
				
				dialog.SetActive (true);
				PlayerPrefs.SetInt ("RateUs", 1);
			}
			AdsController.instance.ShowIntertestial();
			
			levelComplete.SetActive (true);
			Social.ReportScore (PlayerPrefs.GetInt ("TotalEarning"), "LEADERBOARD_ID_EARNINGS", (bool success) =>
				{
				});
				
        }

        // Below level 15 a skip, like a completion, raises UnlockedLevel only from the highest one.
        if(PlayerPrefs.GetString("GameOver") == "LevelSkipped" && PlayerPrefs.GetInt("Level")<15)
        {
			skippedLevelText.text="You Have Skip Level No "+PlayerPrefs.GetInt("Level");
            if (PlayerPrefs.GetInt("UnlockedLevel") == PlayerPrefs.GetInt("Level"))
                PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
            levelSkippedDialog.SetActive(true);
			
		}


		 
		
	}

	void playCompleteSound()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(levelCompleteClip);
	}
	void playCrashSound()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(CrashClip);
	}
	/// <summary>
	/// WaitForSeconds counts scaled time, so setting timeScale to 1 in the same frame lets the
	/// two-second wait finish even if the game was left at timeScale 0.
	/// </summary>
	public void Restart()
	{
		loading.SetActive (true);
		StartCoroutine (Wait ());
		Time.timeScale = 1;

	}
	IEnumerator Wait()
	{
		yield return new WaitForSeconds (2f);

		SceneManager.LoadSceneAsync ("FreeRide");
	}
	IEnumerator wait22()
	{
		yield return new WaitForSeconds (2f);

		SceneManager.LoadSceneAsync ("FreeRide");
	}
	/// <summary>
	/// Calls UnityAdsHelper.instance.ShowAd before the wait; unlike Restart, it leaves
	/// Time.timeScale as it is.
	/// </summary>
	public void mainMenu(){
		UnityAdsHelper.instance.ShowAd();

		loading.SetActive (true);
		StartCoroutine (WaitForMainmenu ());
	}
	IEnumerator WaitForMainmenu()
	{
		yield return new WaitForSeconds (2f);

		SceneManager.LoadSceneAsync ("Mainmenu");
	}
	/// <summary>
	/// At Level 15 or above this does nothing. Below that, Level is raised before the wait, so 7
	/// becomes 8.
	/// </summary>
	public void Next(){
		if (PlayerPrefs.GetInt ("Level") < 15) {
			loading.SetActive (true);
			PlayerPrefs.SetInt ("Level", PlayerPrefs.GetInt ("Level") + 1);
			StartCoroutine (WaitForNextLevel ());
		}
	}
	IEnumerator WaitForNextLevel()
	{
		yield return new WaitForSeconds (2f);

		SceneManager.LoadSceneAsync ("FreeRide");
	}
	public void rateuslater(){
		dialog.SetActive (false);
	}



}
