/*
 * Tracks quest progress by copying the Spawnner's score every 5 seconds. When progress reaches
 * WineQuest, it hides the fail panel, shows the win panel, stops spawning and pauses time. It also
 * opens and closes a pause panel and returns to the Lobby scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
public class Quest : MonoBehaviour
{
    Spawnner spawnner;
    public float WineQuest;
   public float Progessar;
   public GameObject WinPanel,PausePanel;

public TMP_Text  Score,quest;
public FailChecker FC;

    // Start is called before the first frame update
    void Start()
    {
InvokeRepeating("Updating",5f,5f);
        spawnner = GameObject.FindGameObjectWithTag("contain").GetComponent<Spawnner>();
FC= GameObject.FindGameObjectWithTag("FailPort").GetComponent<FailChecker>();

        Application.targetFrameRate = 60;
    }

void Updating()
{
    Progessar = spawnner.score;

}

    // Update is called once per frame
    void Update()
    {
        // Progessar only refreshes on the 5-second Updating call, so the win can appear up to 5
        // seconds after the score reaches WineQuest.
        if(Progessar >= WineQuest)
        {
            FC.ControlPanel.SetActive(false);
            WinPanel.SetActive(true);
            spawnner.Controller=false;
            Time.timeScale = 0;
        }
 // Reads the configured frame-rate target, not a measured frame rate.
 if( Application.targetFrameRate <= 25)
        {
            PausePanel.SetActive(true);
            Time.timeScale =0;
        }

    }


    public void PausePanels()
    {
        PausePanel.SetActive(true);
        Time.timeScale = 0f;
        // The custom format keeps the words and replaces 0 with the rounded value, so 1500 shows
        // as "Quest: 1500 ".
        quest.text =  WineQuest.ToString("Quest: 0 ");
        Score.text = Progessar.ToString("Score: 0 ");
    }

    public void PauseResume()
    {
               PausePanel.SetActive(false);
               Time.timeScale =1f;
               Application.targetFrameRate=60;
    }

    public void LobbyState()
    {
        SceneManager.LoadScene("Lobby");
    }
}
