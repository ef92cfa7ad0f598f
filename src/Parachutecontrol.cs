/*
 * Flies the object with ControlFreak2 input. The vertical axis moves it forward and back and the
 * horizontal axis turns it, both scaled by Time.deltaTime, while holding B adds bost forward and
 * up each frame.
 */
using UnityEngine;


using ControlFreak2;
using ControlFreak2.Internal;

public class Parachutecontrol : MonoBehaviour
{

	public Rigidbody rb;




	public float speed = 10.0f;

	public float rotationSpeed = 100.0f;



	public float sped = 0.1f;



	public float bost = 0.1f;

	public float downspeed = 0.09f;

	void Start ()
	{
		rb.mass = 500;
		rb.drag = 2.5f;
		rb.angularDrag = 2.5f;
		rb.useGravity = true;

	}

	// Update is called once per frame
	void Update ()
	{
		float translation = CF2Input.GetAxis ("Vertical") * speed;
		float rotation = CF2Input.GetAxis ("Horizontal") * rotationSpeed;
		translation *= Time.deltaTime;
		rotation *= Time.deltaTime;
		transform.Rotate (0, rotation, 0);
		transform.Translate (0, 0, translation);

		if (CF2Input.GetKey (KeyCode.B)) {
			transform.Translate (0, 0, 1 * bost);
			transform.Translate (0, 1 * bost, 0);

		}

	}
	void FixedUpdate()
	{
		
		// Adds a constant forward drift of sped on every physics step, on top of the player's
		// input.
		transform.Translate (0, 0, 1 * sped);


	}
	public void Boostbtn (){

	}

}
