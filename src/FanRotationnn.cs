using UnityEngine;

public class FanRotationnn : MonoBehaviour
{
    public float movingspeed = 5f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Turns movingspeed degrees about Y each frame, so speed depends on frame rate.
        transform.Rotate(0, 1 * movingspeed, 0);
    }
}
