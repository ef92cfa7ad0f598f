/*
 * Every frame, turns this object to face the object tagged trally4.
 */
using UnityEngine;

public class arrow4 : MonoBehaviour {

	public GameObject trally4;


	void Start () {
		
	}
	
	void Update () {
		trally4 = GameObject.FindGameObjectWithTag ("trally4");
		transform.LookAt(trally4.transform.position);
	}
}
