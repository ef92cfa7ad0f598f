using UnityEngine;

/// <summary>
/// Turns this object each frame to face the object tagged "trally".
/// </summary>
public class arrow5 : MonoBehaviour
{
    public GameObject trally5;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // Looked up every frame, so the arrow always aims at the current "trally" object.
        trally5 = GameObject.FindGameObjectWithTag("trally");

        transform.LookAt(trally5.transform.position);

     
    }
}
