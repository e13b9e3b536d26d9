using UnityEngine;

public class DataProvider : MonoBehaviour
{
    public float IQ = 200f;
   public float SavedData;
    // Start is called before the first frame update
    void Start()
    {
        SavedData = PlayerPrefs.GetFloat("data");
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    public void Adder()
    {
        if(SavedData<IQ)
        {
            if(IQ>SavedData)
            {
                PlayerPrefs.SetFloat("data", IQ);
            }
        }
    }
}
