using UnityEngine;

public class SelectLevel : MonoBehaviour
{

    public GameObject LevelPanel,LobbyScreen;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
public void Selector()
{
    LevelPanel.SetActive(true);
}
public void SelectorBack()
{
    LevelPanel.SetActive(false);
}
public void LobbyPanel_Close()
{
    LobbyScreen.SetActive(false);
}

public void LobbyPanel_Open()
{
    LobbyScreen.SetActive(true);
}

}
