/*
 * Swaps one object for another when anything enters this object's trigger: cowt1 is hidden and
 * cooww1 shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewBehaviourScript : MonoBehaviour
{

	public GameObject cowt1;
	public GameObject cooww1;
	void Start ()
	{

	}


	// Update is called once per frame
	void Update ()
	{
		
	}
	void OnTriggerEnter(Collider other)
	{
		
		Debug.Log("Cow Become Child");
		cowt1.gameObject.SetActive (false);
		cooww1.gameObject.SetActive (true);
	

			}
}
