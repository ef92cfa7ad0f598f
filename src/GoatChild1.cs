using UnityEngine;

public class GoatChild1 : MonoBehaviour
{
    public GameObject GoatT1, Goat1;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Any collider entering hides GoatT1 and shows Goat1, with no tag check.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        GoatT1.SetActive(false);
        Goat1.SetActive(true);

    }
}
