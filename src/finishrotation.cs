using UnityEngine;

public class finishrotation : MonoBehaviour
{
    public float movingspeed = 2f;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // Spins about Y by movingspeed degrees per frame, so it spins faster at higher frame
        // rates.
        transform.Rotate(0, 1* movingspeed, 0);
    }
}
