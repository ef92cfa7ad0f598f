/*
 * Releases a football to physics when it enters this trigger, if this object is tagged Player or
 * its own Rigidbody is already non-kinematic. This way, released objects pass the release on.
 */
using UnityEngine;

public class items : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.tag == "football" && tag =="Player") {
			collision.gameObject.GetComponent<Rigidbody> ().isKinematic = false;
		} else if (collision.gameObject.tag == "football" && !gameObject.GetComponent<Rigidbody>().isKinematic) {
			collision.gameObject.GetComponent<Rigidbody> ().isKinematic = false;
		}
	}

}
