using UnityEngine;

public class Shake : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
cam = GetComponent<Camera>();
        cam.fieldOfView = 70;

    }

        Camera cam;
    public Animator anim;

public void ShakeCam()
{

        anim.SetTrigger("shake");

  
}


}
