/*
 * Drains stability by one per second, starting from the saved "sty" value or 70.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Profiles : MonoBehaviour
{
public float score, stability;
public Rigidbody rb;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        if (PlayerPrefs.HasKey("sty"))
        {
            stability= PlayerPrefs.GetFloat("sty");
        }else{
            stability = 70f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
        stability -= 1f * Time.deltaTime;



        // Update starts a counter every frame; one second later, each counter makes the Rigidbody
        // kinematic and clamps stability to 0 if stability has run out, which happens about 71
        // seconds in when starting from 70.
        StartCoroutine(counter());
    }

    IEnumerator counter()
        {

            yield return new WaitForSeconds(1f);

            if (stability <= 0)
            {
            rb.isKinematic = true;
            stability =0;
            }
        }
}
