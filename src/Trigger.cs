/*
 * On any trigger contact, shakes the camera, plays this object's AudioSource and vibrates the
 * device. After 0.7 seconds it turns the assigned box collider from a trigger into a solid
 * collider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Trigger : MonoBehaviour
{
    Shake  shake;
    // Start is called before the first frame update
public BoxCollider box;
    AudioSource audioSource;

    void Start()
    {
        shake = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Shake>();
                audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }


    private void OnTriggerEnter(Collider other)
    {
        shake.ShakeCam();

        StartCoroutine(Untrigger());
        audioSource.Play();
        Handheld.Vibrate();
      
    }
    
    IEnumerator Untrigger()
    {
        
        yield return new WaitForSeconds(0.7f);

                box.isTrigger=false; 
    }
}
