using UnityEngine;

public class helicopterhurdle : MonoBehaviour
{
    public GameObject[] balls;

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
        

        // Only a "balls" group reacts, and each direct child needs a Rigidbody, which becomes
        // non-kinematic so physics takes over.
        if (other.gameObject.tag == "balls")
        {

            for (int i = 0; i < other.transform.childCount; i++)
            {
                other.transform.GetChild(i).gameObject.GetComponent<Rigidbody>().isKinematic = false;
            }
        }
    }
}
