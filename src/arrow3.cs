/*
 * Every frame, turns this object to face the object tagged trally3.
 */
using UnityEngine;

public class arrow3 : MonoBehaviour {

	public GameObject trally3;


	void Start () {
		
	}
	
	void Update () {
		trally3 = GameObject.FindGameObjectWithTag ("trally3");
		transform.LookAt(trally3.transform.position);
	}
}
