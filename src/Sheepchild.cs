using UnityEngine;

public class Sheepchild : MonoBehaviour
{

    public GameObject Sheept;
    public GameObject Sheep1;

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
        Sheept.SetActive(false);
        Sheep1.SetActive(true);
    }
}
