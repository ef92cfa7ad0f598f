using UnityEngine;

public class hurdlebootle : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnCollisionEnter(Collision collision)
	{
		// The tag comparison is exact and case-sensitive, so only "hurdle" matches.
		if (collision.gameObject.tag == ("hurdle")) {
			collision.transform.GetChildCount (); 
		}
	}
}
