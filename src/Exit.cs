using UnityEngine;
using UnityEngine.SceneManagement;
public class Exit : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ExitGame()
    {
        Application.Quit();
    }

    public void ResetSet()
    {

        PlayerPrefs.DeleteAll();
        PlayerPrefs.DeleteKey("data"); 
        SceneManager.LoadScene("Lobby");

    Application.Quit();

    }
}
