/*
 * Pauses two timelines, shows the hero for the saved "Vehicle" value, and on contact with a
 * "trally3" collider parents that trailer here, snaps poses, moves the guide arrow on the
 * tractor's first child from arrow3 to arrow, plays the first timeline and switches to cam5. Three
 * coroutines then run in turn, each starting the next after its wait. Update keeps tractor3
 * current for the trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;

/// <summary>
/// Couples a "trally3" trailer to this object on trigger contact, then runs a chained cutscene:
/// playSecondCutscene waits 5 s, startAnimator 9 s and openFence 2 s, so the fence opens 16 s
/// after coupling.
/// </summary>
public class SetParent2 : MonoBehaviour
{
    public PlayableDirector playable4;
    public PlayableDirector playable5;
    public GameObject cam4;
    public GameObject cam5;
    public GameObject cowww;
    public GameObject tractor3;
    public Animator anim;
    public GameObject hero1;
    public GameObject hero2;
    public GameObject hero3;
    public GameObject hero4;
    public GameObject hero5;
    public GameObject fence;
    void Start()
    {
        // Pausing holds both timelines until the trigger and playSecondCutscene call Play.
        playable4.Pause();
        playable5.Pause();
        // Each branch sets all five heroes for one saved Vehicle (1 to 5). Any other value leaves
        // every hero in its scene state.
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
    private void Update()
    {
        // Searched every frame, so any Inspector value is replaced on the first frame and tractor3
        // is whichever active object tagged "gadi" was found; with none it becomes null.
        cowww = GameObject.FindGameObjectWithTag("sheep");
        tractor3 = GameObject.FindGameObjectWithTag("gadi");
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag== "trally3")
        {
            Debug.Log("ok ho gya");
            // The trailer now follows this object; the next two lines set this object's pose
            // relative to its own parent, and the third only the trailer's rotation relative to
            // this object.
            other.transform.parent = this.gameObject.transform;
            transform.localPosition = new Vector3(-7.9144f, -3.6285f, 142.383f);
            transform.localRotation = Quaternion.Euler(-0.082f, 1.052f, -0.232f);
            other.transform.localRotation = Quaternion.Euler(0.083f, -0.368f, 0.232f);
            // Stays kinematic for the whole cutscene; openFence turns physics back on.
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            // Both arrow components must sit on the tractor's first child, since GetComponent
            // returns null for a missing one.
            tractor3.transform.GetChild(0).gameObject.GetComponent<arrow3>().enabled = false;
            tractor3.transform.GetChild(0).gameObject.GetComponent<arrow>().enabled = true;
            playable4.Play();
            // cam5 stays active until openFence swaps back.
            cam4.SetActive(false);
            cam5.SetActive(true);
            // Every entry by a "trally3" collider starts a fresh chain, so a repeat entry runs a
            // second, overlapping sequence.
            StartCoroutine(playSecondCutscene());
        }
    }
    IEnumerator playSecondCutscene()
    {
        // WaitForSeconds counts scaled time, so a Time.timeScale of 0 stalls the whole chain.
        yield return new WaitForSeconds(5);
        playable5.Play();
        StartCoroutine(startAnimator());
    }
    IEnumerator startAnimator()
    {
        yield return new WaitForSeconds(9);
        anim.enabled = true;
        StartCoroutine(openFence());
    }
    IEnumerator openFence()
    {
        yield return new WaitForSeconds(2);
        gameObject.GetComponent<Rigidbody>().isKinematic = false;
        fence.SetActive(false);
        cam4.SetActive(true);
        cam5.SetActive(false);
    }
}
