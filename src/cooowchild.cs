using UnityEngine;

public class cooowchild : MonoBehaviour
{
    public GameObject cowt,cooww;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    /// <summary>
    /// Any collider entering hides cowt and shows cooww, with no tag check.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        Debug.Log("Cow Become Child");
       cowt. SetActive(false);
        cooww.SetActive(true);

    }
}
