using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class splash : MonoBehaviour
{

    

    // Start is called before the first frame update
    void Start()
    {

        StartCoroutine(wait());
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    IEnumerator wait()
    {

        // Scaled time, so the splash lasts 3 seconds only while timeScale is 1; "Mainmenu" must be
        // in the build.
        yield return new WaitForSeconds(3f);
        Application.LoadLevel("Mainmenu");
    }
}
