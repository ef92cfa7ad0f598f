/*
 * Every frame, turns this object to face the object tagged trally1.
 */
using UnityEngine;

public class arrow1 : MonoBehaviour {

	public GameObject trally1;


	void Start () {
		
	}
	
	void Update () {
		trally1 = GameObject.FindGameObjectWithTag ("trally1");
		transform.LookAt(trally1.transform.position);
	}
}
