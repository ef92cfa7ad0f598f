/*
 * Waits for a trailer to reach this object, then runs a timed cutscene. Start pauses both
 * timelines and shows the hero matching the saved Vehicle value, while Update re-finds the "Zebra"
 * and "gadi" tagged objects every frame. When a "trally4" collider enters, OnTriggerEnter attaches
 * it and freezes physics. It then swaps components on the tractor's first child, plays playable5
 * and switches to cam1. Three chained coroutines play playable6, enable the animator, and finally
 * release physics, hide the fence and restore cam.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Playables;

public class SetParent3 : MonoBehaviour
{

    /// <summary>
    /// Both are paused in Start so neither runs before the trigger; playable5 starts on entry and
    /// playable6 five seconds later.
    /// </summary>
    public PlayableDirector playable5;
    public PlayableDirector playable6;

    /// <summary>
    /// cam is switched off while the cutscene runs and cam1 is shown instead; openFence swaps them
    /// back.
    /// </summary>
    public GameObject cam;

    public GameObject cam1;

    public GameObject cowww;

    public GameObject tractor4;

    public Animator anim;


    public GameObject hero1;
    public GameObject hero2;
    public GameObject hero3;
    public GameObject hero4;
    public GameObject hero5;
    public GameObject fence;

    // Start is called before the first frame update



    void Start()
    {
        playable5.Pause();

        playable6.Pause();
        // The saved Vehicle (1 to 5) shows its hero and hides the rest; a missing key reads as 0
        // and matches nothing, leaving heroes as placed.
        if (PlayerPrefs.GetInt("Vehicle") == 1)
        {
            hero1.SetActive(true);
            hero2.SetActive(false);
            hero3.SetActive(false);
            hero4.SetActive(false);
            hero5.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Vehicle") == 2)
        {

            hero1.SetActive(false);
            hero2.SetActive(true);
            hero3.SetActive(false);
            hero4.SetActive(false);
            hero5.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Vehicle") == 3)
        {

            hero1.SetActive(false);
            hero2.SetActive(false);
            hero3.SetActive(true);
            hero4.SetActive(false);
            hero5.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Vehicle") == 4)
        {

            hero1.SetActive(false);
            hero2.SetActive(false);
            hero3.SetActive(false);
            hero4.SetActive(true);
            hero5.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Vehicle") == 5)
        {

            hero1.SetActive(false);
            hero2.SetActive(false);
            hero3.SetActive(false);
            hero4.SetActive(false);
            hero5.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        cowww = GameObject.FindGameObjectWithTag("Zebra");


        // FindGameObjectWithTag runs every frame, so tractor4 holds the latest "gadi" object
        // found; OnTriggerEnter depends on this having run before the trailer arrives.
        tractor4 = GameObject.FindGameObjectWithTag("gadi");

    }

    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "trally4")
        {
            Debug.Log("ok ho gya");


            // Parenting comes first, so the localRotation set on other below is relative to this
            // object.
            other.transform.parent = this.gameObject.transform;

            // These local values are measured against this object's own parent, or the world if it
            // has none.
            this.transform.localPosition = new Vector3(-34.599f, -3.664f, 143.764f);

            this.transform.localRotation = Quaternion.Euler(0.903f, 1.663f, 0.183f);


            other.transform.localRotation = Quaternion.Euler(-0.901f, 0.54f, -0.192f);


            // Kinematic stops physics moving this object and its attached trailer until openFence
            // releases it.
            this.gameObject.GetComponent<Rigidbody>().isKinematic = true;

            // Only the first child of tractor4 is used, and it must carry both an arrow4 and an
            // arrow component.
            tractor4.transform.GetChild(0).gameObject.GetComponent<arrow4>().enabled = false;
            tractor4.transform.GetChild(0).gameObject.GetComponent<arrow>().enabled = true;


            playable5.Play();
            cam.SetActive(false);
            cam1.SetActive(true);
            // Each coroutine starts the next, so the whole sequence is paced from entry: playable6
            // at 5 s, the animator at 14 s, and openFence's release at 16 s.
            StartCoroutine(playSecondCutscene());




        }
    }

    IEnumerator playSecondCutscene()
    {

        yield return new WaitForSeconds(5f);

        playable6.Play();
        StartCoroutine(startAnimator());



    }


    IEnumerator startAnimator()
    {

        yield return new WaitForSeconds(9f);

        anim.enabled = true;
        StartCoroutine(openFence());


    }

    IEnumerator openFence()
    {

        yield return new WaitForSeconds(2f);
        // Physics resumes only after the animator has run for two seconds, with the trailer still
        // parented.
        GetComponent<Rigidbody>().isKinematic = false;
        fence.SetActive(false);


        cam.SetActive(true);
        cam1.SetActive(false);
    }
}
