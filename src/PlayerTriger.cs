/*
 * Ends or advances the level when the player's trigger hits tagged objects. "gameover" and
 * "GameOver" count as a crash, "CheckPoint" adds 25 s and reveals the next checkpoint, and
 * "EndPoint" completes the level only if the score has reached the level's required score. It
 * reads the level once in Start and reaches level data through HudCameraScript.instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class PlayerTriger : MonoBehaviour
{


	int levelPrefs;
	bool enter;
	int count;

	public GameObject car;
	public float lerpSpeed = 20f;

	void Start ()
	{
		levelPrefs = PlayerPrefs.GetInt ("Level");
	}
	void Update(){
		car = GameObject.FindGameObjectWithTag ("gadi");

	}
	void OnTriggerEnter (Collider other)
	{

		if (other.gameObject.CompareTag ("gameover")) {
			
			PlayerPrefs.SetInt ("Earning", 0);
			PlayerPrefs.SetInt ("Time", 0);
			PlayerPrefs.SetString ("GameOver", "Crash");
			Application.LoadLevel ("Game Over");

		}

		if (other.gameObject.tag == ("CheckPoint")) {
			other.gameObject.SetActive (false);
			count++;
			HudCameraScript.instance.mytime += 25;
			// After the increment, count also serves as the next index. With 3 checkpoints, the
			// first hit shows checkPoints[1] and the third shows the end point.
			if (count == HudCameraScript.instance.levels [levelPrefs - 1].checkPoints.Length) {
				HudCameraScript.instance.levels [levelPrefs - 1].EndPoint.gameObject.SetActive (true);
			} else {
				HudCameraScript.instance.levels [levelPrefs - 1].checkPoints [count].gameObject.SetActive (true);
			}
		}
		if (other.gameObject.tag == "EndPoint") {
			if (GetPoints.instance.score >= HudCameraScript.instance.levels[levelPrefs-1].levelscore) {
				Debug.Log ("ok ho gya");
				enter = true;
				HudCameraScript.instance.LevelComplete ();
			} else {
				Debug.Log ("nai score hoi");
				// Reaching the end without the required score ends the run as a crash with no
				// earnings.
				PlayerPrefs.SetInt ("Earning", 0);
				PlayerPrefs.SetInt ("Time", 0);
				PlayerPrefs.SetString ("GameOver", "Crash");
				Application.LoadLevel ("Game Over");
				
			}

		}
		if (other.gameObject.tag == ("GameOver")) {

			PlayerPrefs.SetInt ("Earning", 0);
			PlayerPrefs.SetInt ("Time", 0);
			PlayerPrefs.SetString ("GameOver", "Crash");
			Application.LoadLevel ("Game Over");
		}


		
	}
	public void particlesfunction ()
	{

	

	}
	IEnumerator slowmotion ()
	{
		yield return new WaitForSeconds (0.3f);
		Time.timeScale = 0.2f;
		StartCoroutine (comp ());	
	}
	IEnumerator comp ()
	{

		yield return new WaitForSeconds (2);

	}
	void LateUpdate(){
		if (enter) {
		
		}
	}
}
