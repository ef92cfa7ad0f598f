using UnityEngine;

public class StagChild : MonoBehaviour
{

    public GameObject Stagt;
    public GameObject Stag1;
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
        Stagt.SetActive(false);
        Stag1.SetActive(true);
            
    }
}
