using UnityEngine;

public class turbinerotation2 : MonoBehaviour
{

    public  float movingspeed=2; 
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Degrees per frame, so spin speed follows frame rate; positive z.
        transform.Rotate(0, 0, 1*movingspeed);
    }
}
