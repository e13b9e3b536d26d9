/*
 * While Controller is true, each Space press or SpawnButton call adds AddScore to score, spawns
 * ContannerPrefab at SpawnLocation, raises Holder by Units and shakes the camera. AddScore comes
 * from the "score" preference or defaults to 50. A line renderer is redrawn each frame between
 * this object and Holder.
 */
using UnityEngine;
using TMPro;
public class Spawnner : MonoBehaviour
{
    

public SpringJoint SJ;
Shake shake;
public float Units=2f;
public KeyCode Space;
public float AddScore=50f;
public GameObject ContannerPrefab;
public Transform SpawnLocation;

public GameObject Holder;
/// <summary>
/// FailChecker clears this on failure and Quest clears it on a win, which stops both the key path
/// and the button path.
/// </summary>
public bool Controller;

public TMP_Text Score;
public float score;
public LineRenderer LR;
        // Start is called before the first frame update
        void Start()
    {
shake = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Shake>();

        if (PlayerPrefs.HasKey("score"))
        {
            AddScore = PlayerPrefs.GetFloat("score");
        }else{
            AddScore = 50f;
        }
 
    }

        // Update is called once per frame
        void Update()
    {
Score.text = score.ToString("Score: 0");
   Application.targetFrameRate = 60;
   
  LR.SetPosition(0, transform.position );
        LR.SetPosition(1, Holder.transform.position);

        if(Controller){
        if(Input.GetKeyDown(Space))
        {

            score += AddScore;

            
            
            Instantiate(ContannerPrefab, SpawnLocation.position, SpawnLocation.rotation);
            // Translate defaults to local space, so with Units at 2, five drops lift Holder 10
            // units along its own up axis.
            Holder.transform.Translate(Vector3.up * Units);
shake.ShakeCam();
             

        }
        }

  }
 
    public void SpawnButton()
    {
        
        if(Controller)
        {
            score += AddScore;

            
            
            Instantiate(ContannerPrefab, SpawnLocation.position, SpawnLocation.rotation);
            Holder.transform.Translate(Vector3.up * Units);
shake.ShakeCam();

        }

    }

}
