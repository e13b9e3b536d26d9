/*
 * Counts play time: each frame shows the seconds and adds the frame's time only while the Spawnner
 * found at Start reports Controller as true.
 */
using TMPro;
using UnityEngine;

public class time : MonoBehaviour
{
    Spawnner spawnner;   
    public TMP_Text Times;
    public float secons;
    
    // Start is called before the first frame update
    void Start()
    {
        spawnner = GameObject.FindGameObjectWithTag("contain").GetComponent<Spawnner>();
      
    }

    // Update is called once per frame
    void Update()
    {
        Times.text = secons.ToString("Time: 0");
        if (spawnner.Controller)
        {
            secons += Time.deltaTime;
        }
    }
   
    
    
}
