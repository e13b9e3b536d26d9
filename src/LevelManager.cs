/*
 * Gates the level-select buttons on a progress value read each frame from a Datas component found
 * by the "data" tag, and loads level scenes when the buttons call its methods. Update sets each
 * button's interactable flag from a threshold that rises by 100 per button, from 200 for Level22
 * to 2000 for Level20. Each load method opens a scene by name and restores time scale and the 60
 * fps target, because gameplay screens pause or slow time.
 */
using UnityEngine;
using EvdaVia;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LevelManager : MonoBehaviour
{
   public float Data;
   /// <summary>
   /// Found in Start by the "data" tag and read every frame in Update, so an object with that tag
   /// and a Datas component must be in the scene when Start runs.
   /// </summary>
   Datas data;

public Button Level101,Level22,Level33,Level44,Level55,Level66,Level77,Level88,Level99,Level1010,Level11,Level12,Level13,Level14,Level15,Level16,Level17,Level18,Level19,Level20;

    // Start is called before the first frame update
    void Start()
    {
        data = GameObject.FindGameObjectWithTag("data").GetComponent<Datas>();


        Application.targetFrameRate = 60;
Time.timeScale = 1f;
    }

    // Update is called once per frame
    void Update()
    {
        // Data keeps a copy of Save, but the checks below read data.Save directly rather than this
        // copy.
        Data= data.Save;


      

        // The checks are independent and run from the highest threshold down, so every button
        // whose threshold is at or below Save is enabled; with Save at 750, Level22 through
        // Level77 (200 to 700) become interactable and Level88 upward stay disabled.
        if(data.Save >= 2000f)
        {
            Level20.interactable = true;
        }else{
                        Level20.interactable = false;
        }
        if(data.Save >= 1900f)
        {
            Level19.interactable = true;
        }else{
                        Level19.interactable = false;
        }
        if(data.Save >= 1800f)
        {
            Level18.interactable = true;
        }else{
                        Level18.interactable = false;
        }
        if(data.Save >= 1700f)
        {
            Level17.interactable = true;
        }else{
                        Level17.interactable = false;
        }
        if(data.Save >= 1600f)
        {
            Level16.interactable = true;
        }else{
                        Level16.interactable = false;
        }
           if(data.Save >= 1500f)
        {
            Level15.interactable = true;
        }else{
                        Level15.interactable = false;
        }
      if(data.Save >= 1400f)
        {
            Level14.interactable = true;
        }else{
                        Level14.interactable = false;
        }
          if(data.Save >= 1300f)
        {
            Level13.interactable = true;
        }else{
                        Level13.interactable = false;
        }
         if(data.Save >= 1200f)
        {
            Level12.interactable = true;
        }else{
                        Level12.interactable = false;
        }
         if(data.Save >= 1100f)
        {
            Level11.interactable = true;
        }else{
                        Level11.interactable = false;
        }  
             // Level1010 unlocks at 1000 and Level11 at 1100; the button names do not follow one
             // pattern, so match buttons by threshold rather than by name.
             if(data.Save >= 1000f)
        {
            Level1010.interactable = true;
        }else{
                        Level1010.interactable = false;
        }
        if(data.Save >= 900f)
        {
            Level99.interactable = true;
        }else{
                        Level99.interactable = false;
        }

        if(data.Save >= 800f)
        {
Level88.interactable = true;
        }else{
                        Level88.interactable = false;
        }
        if(data.Save >= 700f)
        {
Level77.interactable = true;
        }else{
                        Level77.interactable = false;
        }
        if(data.Save >= 600f)
        {
Level66.interactable = true;
        }else{
                        Level66.interactable = false;
        }
        if(data.Save >= 500f)
        {
            Level55.interactable = true;
        }else{
                        Level55.interactable = false;
        }
        if(data.Save >= 400f)
        {
            Level44.interactable = true;
        }else{
                        Level44.interactable = false;
        }
        if(data.Save >= 300f)
        {
            Level33.interactable = true;
        }else{
                        Level33.interactable = false;
        }
        // Lowest threshold: with Save below 200, all nineteen buttons handled in Update are
        // disabled.
        if(data.Save >= 200f)
        {
            Level22.interactable = true;
        }else{
                        Level22.interactable = false;
        }

    }

    /// <summary>
    /// LoadScene finishes on the following frame, so the time-scale and frame-rate lines after it
    /// still run; the global time scale then persists into the new scene.
    /// </summary>
    public void Level1()
    {
        SceneManager.LoadScene("Level1");

        Time.timeScale = 1f;
                Application.targetFrameRate=60;
    }
    /// <summary>
    /// Same pattern as Level1: a scene name, then time scale 1 and the 60 fps target; adding a
    /// level needs both a method here and a button threshold in Update.
    /// </summary>
    public void Level2()
    {
        SceneManager.LoadScene("Level2");

        Time.timeScale = 1f;
        Application.targetFrameRate=60;

    }

      public void Level3()
    {
        SceneManager.LoadScene("Level3");

        Time.timeScale = 1f;
        Application.targetFrameRate=60;
    }
    public void Level4()
    {
        SceneManager.LoadScene("Level4");

        Time.timeScale = 1f;   
        Application.targetFrameRate=60;
    }

      public void Level5()
    {
        SceneManager.LoadScene("Level5");

        Time.timeScale = 1f; 
        Application.targetFrameRate=60;  
    }
    public void Level6()
    {
        SceneManager.LoadScene("Level6");

        Time.timeScale = 1f;  
        Application.targetFrameRate=60;  
    } 
    public void Level7()
    {
        SceneManager.LoadScene("Level7");

        Time.timeScale = 1f;  
        Application.targetFrameRate=60; 
    }
     public void Level8()
    {
        SceneManager.LoadScene("Level8");

        Time.timeScale = 1f; 
        Application.targetFrameRate=60;   
    }
     public void Level9()
    {
        SceneManager.LoadScene("Level9");

        Time.timeScale = 1f; 
                Application.targetFrameRate=60;
    }
 public void Level10()
    {
        SceneManager.LoadScene("Level10");

        Time.timeScale = 1f;
        Application.targetFrameRate=60;        
    }
    /// <summary>
    /// From here the method names differ from the scene names: Level111 loads "Level11", Leve122
    /// loads "Level12", and so on, so UI bindings must use the method names as written.
    /// </summary>
    public void Level111()
    {
        SceneManager.LoadScene("Level11");

        Time.timeScale = 1f; 
                Application.targetFrameRate=60;
    }
 public void Leve122()
    {
        SceneManager.LoadScene("Level12");

        Time.timeScale = 1f; 
                Application.targetFrameRate=60;
    }
     public void Level133()
    {
        SceneManager.LoadScene("Level13");

        Time.timeScale = 1f; 
                Application.targetFrameRate=60;
    } 
    public void Level144()
    {
        SceneManager.LoadScene("Level14");

        Time.timeScale = 1f; 
                Application.targetFrameRate=60;
    }
     public void Level155()
    {
        SceneManager.LoadScene("Level15");

        Time.timeScale = 1f; 
                Application.targetFrameRate=60;
    }
    public void Level166()
    {
        SceneManager.LoadScene("Level16");

        Time.timeScale = 1f;  
                Application.targetFrameRate=60;
    }
 public void Level177()
    {
        SceneManager.LoadScene("Level17");

        Time.timeScale = 1f;
                Application.targetFrameRate=60; 
    }
 public void Level188()
    {
        SceneManager.LoadScene("Level18");

        Time.timeScale = 1f;
                Application.targetFrameRate=60; 
    }
     public void Level199()
    {
        SceneManager.LoadScene("Level19");

        Time.timeScale = 1f; 
                Application.targetFrameRate=60;
    }
         /// <summary>
         /// Loads the last scene, "Level20", which matches the Level20 button unlocked at a save
         /// value of 2000.
         /// </summary>
         public void Level220()
    {
        SceneManager.LoadScene("Level20");

        Time.timeScale = 1f; 
                Application.targetFrameRate=60;
    }
}
