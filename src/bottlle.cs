using UnityEngine;

public class bottlle : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
       
    }


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "bottle")
        {

            // Bottles stay static until they touch this trigger, then get a 3 kg Rigidbody.
            other.gameObject.AddComponent<Rigidbody>();
            other.gameObject.GetComponent<Rigidbody>().mass = 3f;
        }
    }
}
