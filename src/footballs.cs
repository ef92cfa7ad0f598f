using UnityEngine;

public class footballs : MonoBehaviour
{
    public GameObject[]footballsss;
    
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        footballsss = GameObject.FindGameObjectsWithTag("foott");
    }


    /// <summary>
    /// Any collider entering releases every "foott" ball to physics; Update rebuilds the list each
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
