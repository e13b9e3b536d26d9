/*
 * Ends a run when an object tagged "contanner" enters this trigger: it stops spawning through the
 * Spawnner, slows time to a fifth, shows the fail panel and hides the quest win panel. While that
 * panel is active, the Retry key or Restart reloads the "Tranning" scene, and Level1 reloads the
 * current scene by build index; each path resets time scale and the 60 fps target.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class FailChecker : MonoBehaviour
{
    Spawnner spawnner;
 
    public GameObject ControlPanel;
public KeyCode Retry;
public Quest quest;
    // Start is called before the first frame update
    void Start()
    {
        spawnner = GameObject.FindGameObjectWithTag("contain").GetComponent<Spawnner>();
   quest = GameObject.FindGameObjectWithTag("quest").GetComponent<Quest>();

        Application.targetFrameRate = 60;
    }

    // Update is called once per frame
    void Update()
    {
        if (ControlPanel.activeSelf)
        {
            if (Input.GetKeyDown(Retry))
            {
                // Time scale is global and carries into the loaded scene, so the 0.2 set on
                // failure must be put back to 1 here.
                SceneManager.LoadScene("Tranning");

                Time.timeScale = 1f;
                Application.targetFrameRate = 60;
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("contanner")){
            spawnner.Controller = false;
Time.timeScale = .2f;
            ControlPanel.SetActive(true);
            quest.WinPanel.SetActive(false);
        }
    }

    public void Restart()
    {
        SceneManager.LoadScene("Tranning");

        Time.timeScale = 1f;
        Application.targetFrameRate = 60;
    }
 public void Level1()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

        Time.timeScale = 1f;
                Application.targetFrameRate = 60;
    }
}
