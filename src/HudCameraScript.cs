/*
 * Runs one level of play. On Start it reads the chosen vehicle and level from PlayerPrefs, places
 * that vehicle at the level's spawn point, and enables the level's parking point and end point. It
 * also loads the level's time limit and required score. Time stays frozen until ok dismisses the
 * objective panel; after that, Update keeps this object on the target and counts the clock down.
 * Trigger scripts reach it through the static instance to add time and end the level, and every
 * ending writes Earning, Time and GameOver to PlayerPrefs before loading the "Game Over" scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ChartboostSDK;

public class HudCameraScript : MonoBehaviour
{
	public GameObject pauseMenu;


	public GameObject Vehicle;
	public GameObject OutSideCamera;
	public Transform target;
	[HideInInspector]
	public GameObject CameraTarget;
	[HideInInspector]
	public bool isPause;
	[HideInInspector]
	public bool gameOver;

	[HideInInspector]
	public int cameraPosition;
	[HideInInspector]
	public bool startPosition;
	[HideInInspector]
	public bool endPosition;
	[HideInInspector]
	public float mytime;
	[HideInInspector]
	public float timeBarValue;
	[HideInInspector]
	public float totalTime;
	[HideInInspector]
	public int earning;
	public Text timeRemaning;
	public AudioClip click;

	bool isLevelSeven = false;

	public GameObject Loading;

	public GameObject parkingPoint;
	public GameObject loaderspawnobj;
	public GameObject Loader;
	public GameObject[] BicycleList;
	public Transform[] vehicles;

	public Text scoreshow;

	public int levelpref;


	public LevelInfo[] levels;
	public int scoress;

	/// <summary>
	/// Set in Awake, so if a scene held more than one of these, the last one to wake would win.
	/// Trigger scripts read level data and the clock through it.
	/// </summary>
	public static HudCameraScript instance;
	List<GameObject> parkingPoints = new List<GameObject>();
	public List<GameObject> Spawnpoints = new List<GameObject>();
	// Use this for initialization
	void Awake(){
		instance = this;
		// Controls stay hidden until Skip or resumeFunction turns them on.
		controlls.SetActive (false);
	}
		


	public GameObject objective;
	public Animator anim1;

	public GameObject controlls;
	public GameObject rcccamera;
	public GameObject chractcam;
	public GameObject skipbutton;
	public Text totalpoints;

	void Start ()
	{
		Chartboost.cacheInterstitial (CBLocation.Default);
		// Play stays frozen while the objective panel is up, and ok sets the scale back to 1.
		Time.timeScale = 0f;

		objective.SetActive (true);

		// "Vehicle" and "Level" are stored 1-based, so both must be at least 1. For example,
		// vehicle 2 picks vehicles[1] here and BicycleList[1] below.
		target = vehicles [PlayerPrefs.GetInt ("Vehicle")-1];

		levelpref = PlayerPrefs.GetInt ("Level");
		Screen.sleepTimeout= -1;
		levels [levelpref - 1].EndPoint.transform.parent.gameObject.SetActive (true);

		Loader = BicycleList [PlayerPrefs.GetInt ("Vehicle")-1];

		Loader.SetActive (true);
		// The children of loaderspawnobj and parkingPoint are in level order, so level 3 spawns at
		// the third child and shows only the third parking point.
		for (int i = 0; i < loaderspawnobj.transform.childCount; i++) {

			Spawnpoints.Add (loaderspawnobj.transform.GetChild (i).gameObject);
		}
		for (int i = 0; i < parkingPoint.transform.childCount; i++) {
			parkingPoints.Add (parkingPoint.transform.GetChild (i).gameObject);
		}

		Loader.transform.position = Spawnpoints [levelpref - 1].transform.position;
	
		Loader.transform.rotation = Spawnpoints [levelpref - 1].transform.rotation;
		for (int i = 0; i < parkingPoints.Count; i++) {	
			parkingPoints [i].SetActive (false);
		}
		parkingPoints [levelpref - 1].SetActive (true);
			
		timeRemaning.text = " " + (int)mytime + " Sec";
		mytime = levels [levelpref - 1].levelTime;

		scoress = levels [levelpref - 1].levelscore;
		totalpoints.text = ""+scoress.ToString ();

		cameraPosition = 1;
		// The camera position starts at 1, and this call moves it straight on to 2 and plays the
		// click sound.
		switchCameraFunction ();
	

	}
	/// <summary>
	/// The countdown subtracts Time.deltaTime, so it only moves once the time scale is back to 1.
	/// </summary>
	public void ok(){
		objective.SetActive (false);
		skipbutton.SetActive (true);
		Time.timeScale = 1f;
	}
	public void ResetCar1()
	{

		// Update copies the target's position onto this object every frame, so this lifts the
		// target 3 units above where it last was.
		target.position = new Vector3 (transform.position.x, transform.position.y+3, transform.position.z);
	}
	public void skipLevelButtonClick()
	{
		playClickSound();
		// Time stays frozen until skipLevelyesButton or skipLevelNoButton sets it back to 1.
		Time.timeScale = 0;
	}

	// Side camera changes
	public void switchCameraFunction()
	{
		playClickSound();
		CameraTarget = GameObject.FindWithTag ("MainCamera");
		// Each call cycles the position 1 to 2 to 3 and back to 1. Only cameraPosition and
		// CameraTarget change here.
		switch (cameraPosition) {
		case 1:
			cameraPosition++;

			break;
				
		case 2:
			cameraPosition++;
			break;
				
		case 3:
			cameraPosition = 1;
			break;
				

	}
	}

	public void skipLevelyesButton()
	{
		Time.timeScale = 1;
		// A skip earns nothing, so the last run's Earning and Time are not counted again.
		PlayerPrefs.SetInt("Earning" , 0);
		PlayerPrefs.SetInt("Time" , 0);
		PlayerPrefs.SetString("GameOver" , "LevelSkipped");
		SceneManager.LoadSceneAsync ("Game Over");
	}
	public void skipLevelNoButton()
	{
		Time.timeScale = 1;
		resumeFunction();
		 
	}
	void Update()
	{
		// Shows the current score followed by a slash; totalpoints, set in Start, shows the
		// level's required score after it.
		scoreshow.text = "" + GetPoints.instance.score + "/";
		transform.position = target.position;
		// Once LevelComplete or TimeOver sets gameOver, the clock stops, so TimeOver cannot fire a
		// second time.
		if (!gameOver)
			TimeCalcultion ();
	}

	//pause button
	public void PauseButton()
	{
		playClickSound();
		// pauseFunction sets the scale to 0 as well, so the pause holds either way.
		Time.timeScale = 0;
		pauseFunction();
	}

	//button click sound
	void playClickSound()
	{
		GetComponent<AudioSource>().PlayOneShot(click);
	}

	//Level Completed function
	public void LevelComplete()
	{
		// The countdown stops here, so the 3 s wait in finish can't run into TimeOver.
		gameOver = true;
		StartCoroutine (finish());
	}
	//time is over fucntion
	void TimeOver()
		{
		  gameOver = true;

		  // A timeout earns nothing, and it writes the same three keys as the other endings.
		  PlayerPrefs.SetInt("Earning" , 0);
		  PlayerPrefs.SetInt("Time" , 0);
		  PlayerPrefs.SetString("GameOver" , "TimeUp");
		Application.LoadLevel ("Game Over");
	}
	//restart the scene
	public void restart()
	{
		playClickSound();
		// WaitForSeconds counts scaled time, so time must be running again or Wait would never
		// reach the reload.
		Time.timeScale = 1;
		Loading.SetActive (true);
		StartCoroutine(Wait());
	}
	IEnumerator Wait()
	{
		yield return new WaitForSeconds(2);
		Application.LoadLevel ("FreeRide");
	}


	//Pause fucntion
	public void pauseFunction()
	{
		// Shows an interstitial ad first, then hides the controls, freezes time and opens the
		// pause menu; resumeFunction reverses each of these steps.
		AdsController.instance.ShowIntertestial ();

		controlls.SetActive (false);
		Time.timeScale = 0;
		isPause = true;
		pauseMenu.SetActive(true);
	}

	// main menu fucntion
	public void Menu()
	{
		// Shows an ad, then restores normal time before loading the main menu scene.
		UnityAdsHelper.instance.ShowAd ();

		playClickSound();
		Time.timeScale = 1;
		Application.LoadLevel ("Mainmenu");
	}
	// resume game
	public void resumeFunction()
	{
		isPause = false;
		controlls.SetActive (true);
		pauseMenu.SetActive(false);
		Time.timeScale = 1;
	}

	//Time calculartion
	public void TimeCalcultion()
	{
		// Counts down while mytime is at least 0 and calls TimeOver on the first frame it goes
		// negative. For example, 125.7 s left shows "2:05", and 45.2 s shows "45Sec".
		if (mytime >= 0) {
			mytime -= Time.deltaTime;
			if (mytime < 60) {
				timeRemaning.text =((int)mytime).ToString ()+"Sec";
			} else {
				timeRemaning.text = string.Format("{0}:{1:00}", (int)mytime / 60, (int)mytime % 60);
			}
		} else {
			TimeOver ();
		}
	}

	/// <summary>
	/// Waits 1 s of scaled time before starting finish, which makes 4 s in all before the scene
	/// change.
	/// </summary>
	IEnumerator fade()
	{
		yield return new WaitForSeconds(1.0f);
		StartCoroutine(finish() );
	}

	IEnumerator finish()
	{
		// The remaining time is read after this wait; it stopped counting down in LevelComplete.
		yield return new WaitForSeconds(3.0f);
		// A completed level always earns 300, and Time gets the seconds left, truncated.
		PlayerPrefs.SetInt("Earning" , 300);
		PlayerPrefs.SetInt("Time" , (int)mytime);
		PlayerPrefs.SetString("GameOver" , "LevelComplete");
		Application.LoadLevel ("Game Over");
	}

	/// <summary>
	/// Swaps from the character camera to the vehicle camera and shows the controls that Awake hid.
	/// </summary>
	public void Skip (){
		
		rcccamera.SetActive (true);
		chractcam.SetActive (false);
		controlls.SetActive (true);

	}
}
