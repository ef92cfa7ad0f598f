/*
 * Every frame, turns this object to face the object tagged trally2.
 */
using UnityEngine;

public class arrow2 : MonoBehaviour {

	public GameObject trally2;


	void Start () {
		
	}
	
	void Update () {
		trally2 = GameObject.FindGameObjectWithTag ("trally2");
		transform.LookAt(trally2.transform.position);
	}
}
