/*
 * Adds to a public score when an object tagged football (20) or ballz (25) collides. It shows a
 * marker for one second and untags the object, so each object scores only once. Awake publishes
 * the latest instance through the static field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GetPoints : MonoBehaviour
{
    public int score;

    public static GetPoints instance;

    public GameObject foot;
    public GameObject tri;

    void Awake()
    {
        instance = this;
    }





    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.CompareTag("football"))
        {
            foot.SetActive(true);
            other.gameObject.tag = "Untagged";
            score = score + 20;
            
            StartCoroutine(off());
        }



        if (other.gameObject.CompareTag("ballz"))
        {
            tri.SetActive(true);
            Debug.Log("balll");
            other.gameObject.tag = "Untagged";
            score = score + 25;

           
            StartCoroutine(off());


        }

    }
    /// <summary>
    /// Turns both markers off, so a hit of either kind inside that second also hides the other
    /// marker early.
    /// </summary>
    IEnumerator off()
    {
        yield return new WaitForSeconds(1);
        foot.SetActive(false);
        tri.SetActive(false);
    }


}
