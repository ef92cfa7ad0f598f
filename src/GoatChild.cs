using UnityEngine;

public class GoatChild : MonoBehaviour
{
    public GameObject GoatT, Goat;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Any collider entering hides GoatT and shows Goat, with no tag check.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        GoatT.SetActive(false);
        Goat.SetActive(true);

    }
}
