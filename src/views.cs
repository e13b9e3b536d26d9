/*
 * Eases this object toward one of three poses chosen by the Board, Contanner and Main flags,
 * moving position and rotation a little each frame. WorkShop, Boardview and Cont each set one flag
 * and clear a conflicting one. The container view also shows BoardGameObject, and WorkShop hides
 * it again.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class views : MonoBehaviour
{
    public float Speed = 10f; 
    public float RotSpeed = .3f; 
public Transform posBoard;
 public Transform posMain, posContanner;
    public bool Board, Contanner, Main;

    public GameObject BoardGameObject,HPower;
    // Start is called before the first frame update
    void Start()
    {
        BoardGameObject.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
        if(Board){
        // Each frame covers Speed × deltaTime of the remaining gap; at 60 fps with Speed 10 that
        // is about a sixth, so the motion slows as it nears the target.
        transform.position= Vector3.Slerp (transform.position, posBoard.position, Speed * Time.deltaTime);
        transform.rotation = Quaternion.Slerp(transform.rotation, posBoard.rotation, RotSpeed * Time.deltaTime);
        // Board and Contanner clear Main every frame, so Main only takes effect after WorkShop has
        // cleared both of them.
        Main = false;
        }
      if(Contanner){
        transform.position= Vector3.Slerp (transform.position, posContanner.position, Speed * Time.deltaTime);
        transform.rotation = Quaternion.Slerp (transform.rotation, posContanner.rotation, RotSpeed * Time.deltaTime);
        Main = false;
        BoardGameObject.SetActive(true);  
        }

        if (Main){
        transform.position= Vector3.Slerp (transform.position, posMain.position, Speed * Time.deltaTime);
        transform.rotation = Quaternion.Slerp(transform.rotation, posMain.rotation, RotSpeed * Time.deltaTime);

        }
    }

public void WorkShop()
{
    Main = true;
           if (Contanner || Board)
                {
                    Board = false;
                    Contanner = false;
                    BoardGameObject.SetActive(false);

                }
}
    public void Boardview()
    {
        Board = true;
      if (Contanner)
                {
                    Contanner = false;

                }
    }
    public void Cont()
    {
        Contanner = true;
        if(Board)
                {
                    Board = false;

                }
    }
}
