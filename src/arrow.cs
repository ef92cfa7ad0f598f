/*
 * Every frame, turns this object to face the object tagged EndPoint.
 */
using UnityEngine;

public class arrow : MonoBehaviour {
	
	public GameObject finishpoint;


	void Start () {
	
	}
	
	void Update () {
	finishpoint = GameObject.FindGameObjectWithTag ("EndPoint");
	transform.LookAt(finishpoint.transform.position);
	}
}
