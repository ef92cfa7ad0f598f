/*
 * Advances the level as the player passes triggers. Each "CheckPoint" adds 25 s and reveals the
 * next checkpoint, or the end point after the last one. "EndPoint" completes the level with no
 * score check, and "GameOver" ends the run as a crash.
 */
using UnityEngine;
public class PlayerTriggerController : MonoBehaviour
{

	public GameObject gameover;
	int levelPrefs;
	int count;
	void Start ()
	{
		levelPrefs = PlayerPrefs.GetInt ("Level");
	}
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == ("CheckPoint")) {
			other.gameObject.SetActive (false);
			count++;


			HudCameraScript.instance.mytime += 25;
			if (count == HudCameraScript.instance.levels [levelPrefs - 1].checkPoints.Length) {
				HudCameraScript.instance.levels [levelPrefs - 1].EndPoint.gameObject.SetActive (true);		
			} else {
				HudCameraScript.instance.levels [levelPrefs - 1].checkPoints [count].gameObject.SetActive (true);
			}
		}

		//Level Complete Point
		if (other.gameObject.tag == "EndPoint") {
			Debug.Log ("enter");
			HudCameraScript.instance.LevelComplete ();		
		}



		if (other.gameObject.tag == ("GameOver")) {
			
			PlayerPrefs.SetInt ("Earning", 0);
			PlayerPrefs.SetInt ("Time", 0);
			PlayerPrefs.SetString ("GameOver", "Crash");
			Application.LoadLevel ("Game Over");
		}
	}
}
