using UnityEngine;

public class foot : MonoBehaviour
{

    public GameObject[]footballsss;
    
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
         footballsss = GameObject.FindGameObjectsWithTag("foot1");
    
    }


    /// <summary>
    /// Any collider entering releases every "foot1" ball to physics; Update rebuilds the list each
    /// frame.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        for (int i = 0; i < footballsss.Length; i++)
        {
            footballsss[i].gameObject.GetComponent<Rigidbody>().isKinematic = false;
        }
    }
}
