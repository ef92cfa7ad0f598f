using UnityEngine;

public class FanRotation : MonoBehaviour

   
{
    public float speed=1f;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
      
        // Degrees per frame, not per second, so the spin rate follows the frame rate.
        transform.Rotate(0, 0, 1*speed);

    }
}
