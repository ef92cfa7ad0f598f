using UnityEngine;

public class Sheepchild1 : MonoBehaviour
{
    public GameObject sheept1;
    
    public GameObject sheep2;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Any collider entering the trigger swaps the models, whatever its tag.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        sheept1.SetActive(false);
        sheep2.SetActive(true);
    }
}
