using UnityEngine;


public class movingscript : MonoBehaviour
{

	/// <summary>
	/// Static, so one flag drives every instance, and each instance's Start resets it to false.
	/// </summary>
	public static bool cowww;
	public float speed = 1f;



	void Start ()
	{
		cowww = false;
	}
	// Update is called once per frame
	void Update ()
	{
		if (cowww == true) {
			// Moves speed units per frame, so real speed depends on frame rate.
			transform.Translate (0, 0, 1 * speed);
		}
	}
}
