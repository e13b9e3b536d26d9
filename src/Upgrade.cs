/*
 * Runs a five-step upgrade track. A Grade method spends coins, starts a countdown and a coroutine,
 * and when the coroutine's wait ends it sets States to the next hundred, adds score, cuts
 * stability and saves them. LateUpdate reads States each frame to colour finished upgrade images
 * green and show only the next tier's button, and while an UP flag is set it shows the countdown
 * and locks the select button. Coin, score, stability and States are kept in PlayerPrefs under
 * "coin", "score", "sty" and "state", and coin is also saved on a timer while no tier runs.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Upgrade : MonoBehaviour
{
    public TMP_Text Score;
    public TMP_Text Stability;
    public TMP_Text Coin;   
    public TMP_Text Upgradetime;    
    /// <summary>
    /// Current coins; the Grade methods check tier prices of 30, 100, 290, 450 and 1000 against it
    /// and subtract them.
    /// </summary>
    public int coin;    
    public Image UPG1;
    public Image UPG2;
    public Image UPG3;
    public Image UPG4;
    public Image UPG5;
    /// <summary>
    /// Progress marker: 0 before any upgrade, then 100, 200, 300, 400 or 500 as each tier finishes;
    /// LateUpdate's button layout and the saved "state" both follow it.
    /// </summary>
    public float States;
    /// <summary>
    /// Values used before Start or LoadInfor replace them; a new game sets stability to 70 instead.
    /// </summary>
    public float score=50f;
    public float stability=50f;
    /// <summary>
    /// Seconds shown on the countdown; set to the tier's wait on purchase and lowered in
    /// LateUpdate, separately from the coroutine that actually finishes the tier.
    /// </summary>
    public float UPGRADETIME;
    /// <summary>
    /// Wait lengths in seconds for tiers 1 to 5, used both by the Leveling coroutines and as the
    /// countdown's starting value.
    /// </summary>
    public float Time1;
    public float Time2;
    public float Time3;
    public float Time4;
    public float Time5;
    /// <summary>
    /// True while the matching tier is in progress; set by its Grade method and cleared by its
    /// Leveling coroutine.
    /// </summary>
    public bool UP1,UP2,UP3,UP4,UP5;
    /// <summary>
    /// Tier buttons; the code shows the one for the next tier and hides the others.
    /// </summary>
    public GameObject Button1;
    public GameObject Button2;
    public GameObject Button3;
    public GameObject Button4;
    public GameObject Button5;
    /// <summary>
    /// ButtonNO1 to ButtonNO4 belong to tiers 1 to 4 and ButtonNO to tier 5; each is made
    /// non-interactable when its tier is bought.
    /// </summary>
    public Button ButtonNO;
    public Button ButtonNO1;
    public Button ButtonNO2;
    public Button ButtonNO3;
    public Button ButtonNO4;
    public GameObject Background;
    /// <summary>
    /// Shown while an upgrade runs and hidden when it completes, in step with Selectbutton being
    /// locked and unlocked.
    /// </summary>
    public GameObject NoteText;
    public Button Selectbutton;


    // Start is called before the first frame update
    void Start()
    {
        Background.SetActive(false);
        // Only the Leveling coroutines write "state", so its presence means a previous session
        // finished at least one upgrade.
        if (PlayerPrefs.HasKey("state"))
        {
            // Loading waits one second, so for that first second LateUpdate shows the field values
            // held before loading.
            Invoke("LoadInfor",1f);

        }
        else
        {
            // New game: only the first tier's button is shown and starting stats are set, keeping
            // coins saved before any tier finished; nothing is written to PlayerPrefs here.
            Button1.SetActive(true);
            Button2.SetActive(false);
            Button3.SetActive(false);
            Button4.SetActive(false);
            Button5.SetActive(false);
            score = 50f;
            stability = 70f;
            coin = 30;
            if (PlayerPrefs.HasKey("coin")) coin = PlayerPrefs.GetInt("coin");
           
        }
        // Coins are saved every 20 seconds starting 10 seconds in, for new and returning players
        // alike, except while a tier runs, so that a paid tier is saved only with its result.
        InvokeRepeating("savecoin",10f,20f);
    }
    public void savecoin()
    {
        if (UP1 || UP2 || UP3 || UP4 || UP5) return;
        PlayerPrefs.SetInt("coin",coin);
        print("saved");
    }
    /// <summary>
    /// Reads all four saved values; any key never written reads as 0.
    /// </summary>
    public void LoadInfor()
    {
        coin = PlayerPrefs.GetInt("coin");
        score = PlayerPrefs.GetFloat("score");
        stability = PlayerPrefs.GetFloat("sty");
        States = PlayerPrefs.GetFloat("state");
    }

    private void LateUpdate()
    {
        // The custom format keeps the text literally and puts the value, rounded to a whole
        // number, at the 0; for example 72.6 shows as "Score: 73".
        Score.text = score.ToString("Score: 0"); // Xuất điểm ra text
        Stability.text = stability.ToString("Stability 0");// Xuất Độ chính xác ra text
        Coin.text = coin.ToString("Coin: 0"); // Xuất Coin ra text
        if (UPGRADETIME == 0)
        {
            UPGRADETIME = 0;
        }
        // These checks run in rising order and each overwrites the button choice of the one
        // before, so the highest tier reached wins; for example States 300 passes the first three,
        // greens UPG1 to UPG3 and leaves only Button4 active.
        if (States >= 100)
        {
            UPG1.color = Color.green;
            Button1.SetActive(false);
            Button2.SetActive(true);
            Button3.SetActive(false);
            Button4.SetActive(false);
            Button5.SetActive(false);
        }

        if (States >= 200)
        {
            UPG2.color = Color.green;
            Button1.SetActive(false);
            Button2.SetActive(false);
            Button3.SetActive(true);
            Button4.SetActive(false);
            Button5.SetActive(false);
        }
       

        if (States >= 300)
        {
            UPG3.color = Color.green;

            Button1.SetActive(false);
            Button2.SetActive(false);
            Button3.SetActive(false);
            Button4.SetActive(true);
            Button5.SetActive(false);
        }
        if (States >= 400)
        {
            UPG4.color = Color.green;
            Button1.SetActive(false);
            Button2.SetActive(false);
            Button3.SetActive(false);
            Button4.SetActive(false);
            Button5.SetActive(true);
        }
        // Uses equality, so it runs only at exactly 500, the value Leveling5 stores; it shows
        // Button1 again and keeps ButtonNO locked so tier 5 cannot be bought again.
        if (States == 500) 
        {
            UPG5.color = Color.green;

            Button1.SetActive(true);
            Button2.SetActive(false);
            Button3.SetActive(false);
            Button4.SetActive(false);
            ButtonNO.interactable = false;
        }

        // While a tier runs, the countdown drops by each frame's elapsed time and stops once it
        // falls below zero; it only drives the display, since Leveling1 completes the tier on its
        // own timer.
        if (UP1)
        {
            ButtonNO1.interactable = false;
            Upgradetime.text = UPGRADETIME.ToString("UpgradeTime: 0");
            NoteText.SetActive(true);
            Selectbutton.interactable = false;
            if (UPGRADETIME >=0)
            {
                UPGRADETIME -= 1 * Time.deltaTime;
            }
            
        }
        if (UP2)
        {                  
            ButtonNO2.interactable = false;             // Upgrade time     
            Upgradetime.text = UPGRADETIME.ToString("UpgradeTime: 0");
            NoteText.SetActive(true);
            Selectbutton.interactable = false;
            if (UPGRADETIME >=0)
            {
                UPGRADETIME -= 1 * Time.deltaTime;
            }
        }
        if (UP3)
        {
            ButtonNO3.interactable = false;        // Upgrade time     
            Upgradetime.text = UPGRADETIME.ToString("UpgradeTime: 0");
            NoteText.SetActive(true);
            Selectbutton.interactable = false;
            if (UPGRADETIME >=0)
            {
                UPGRADETIME -= 1 * Time.deltaTime;
            }
        }
        if (UP4)
        {           
            ButtonNO4.interactable = false;         // Upgrade time     
            Upgradetime.text = UPGRADETIME.ToString("UpgradeTime: 0");
            NoteText.SetActive(true);
            Selectbutton.interactable = false;
            if (UPGRADETIME >=0)
            {
                UPGRADETIME -= 1 * Time.deltaTime;
                ButtonNO4.interactable = false;
            }
        }
        // Same countdown handling as the tiers above, for tier 5.
        if (UP5)
        {            
            ButtonNO.interactable = false;      // Upgrade time     
            Upgradetime.text = UPGRADETIME.ToString("UpgradeTime: 0");
            NoteText.SetActive(true);
            Selectbutton.interactable = false;
            if (UPGRADETIME >=0)
            {
                UPGRADETIME -= 1 * Time.deltaTime;
                ButtonNO.interactable = false;
            }
        }
    }

    /// <summary>
    /// Button handler for tier 1: with at least 30 coins it pays them, marks the tier running,
    /// starts the countdown and Leveling1, which saves the new coin total; with fewer coins
    /// nothing happens.
    /// </summary>
    public void Grade1()
    {
        if (coin >= 30)
        {
            coin -= 30;
            UP1 = true;
            UPGRADETIME=Time1;
            ButtonNO1.interactable = false;
            StartCoroutine(Leveling1());
            
        }
    }
    
    /// <summary>
    /// Same pattern as Grade1 at 100 coins; for example 120 coins leaves 20.
    /// </summary>
    public void Grade2()
    {
        if (coin >= 100)
        {
            coin -= 100;
            UP2 = true;
            UPGRADETIME = Time2;
            ButtonNO2.interactable = false;
            StartCoroutine(Leveling2());
        }
    }
    /// <summary>
    /// Tier 3 costs 290 coins.
    /// </summary>
    public void Grade3()
    {
        if (coin >= 290)
        {
            coin -= 290;
            UP3 = true;
            UPGRADETIME = Time3;
            ButtonNO3.interactable = false;
            StartCoroutine(Leveling3());
        }
    }
    /// <summary>
    /// Tier 4 costs 450 coins.
    /// </summary>
    public void Grade4()      
    {
        if (coin >= 450)
        {
            coin -= 450;
            UP4 = true;
            UPGRADETIME = Time4;
            ButtonNO4.interactable = false;
            StartCoroutine(Leveling4());
        }
    }
    /// <summary>
    /// Tier 5 costs 1000 coins.
    /// </summary>
    public void Grade5()
    {
        if (coin >= 1000  )
        {
            coin -= 1000;
            UP5 = true;
            UPGRADETIME = Time5;
            ButtonNO.interactable = false;
            StartCoroutine(Leveling5());
        }
    }

    /// <summary>
    /// Waits Time1 seconds of scaled game time, then records tier 1 as done, switches the shown
    /// button to tier 2, applies the stat changes, clears UP1 and saves coin, score, stability and
    /// state.
    /// </summary>
    IEnumerator Leveling1()
    {
        yield return new WaitForSeconds(Time1);
        States = 100;
        Button1.SetActive(false);
        Button2.SetActive(true);
        Button3.SetActive(false);
        Button4.SetActive(false);
        Button5.SetActive(false);

        // With the new-game values of 50 score and 70 stability this gives 70 and 67.
        score += 20f;
        stability -= 3f;
        UP1 = false;
        PlayerPrefs.SetInt("coin", coin);
        PlayerPrefs.SetFloat("sty", stability);
        PlayerPrefs.SetFloat("score", score);
        PlayerPrefs.SetFloat("state", States);
        NoteText.SetActive(false);
        Selectbutton.interactable = true;

    }
    /// <summary>
    /// Tier 2 adds 50 score, takes 4 stability and leaves Button3 as the shown button.
    /// </summary>
    IEnumerator Leveling2()
    {
        yield return new WaitForSeconds(Time2);
        States =200; 
        Button1.SetActive(false);
        Button2.SetActive(false);
        Button3.SetActive(true);
        Button4.SetActive(false);
        Button5.SetActive(false);

        score += 50f;
        stability -= 4f;
        UP2=false;
        PlayerPrefs.SetInt("coin", coin);
        PlayerPrefs.SetFloat("sty", stability);
        PlayerPrefs.SetFloat("score",score);
        PlayerPrefs.SetFloat("state", States);
        NoteText.SetActive(false);
        Selectbutton.interactable = true;
    }
    /// <summary>
    /// Tier 3 adds 70 score and takes 6 stability.
    /// </summary>
    IEnumerator Leveling3()
    {
        yield return new WaitForSeconds(Time3);
        States =300;
        Button1.SetActive(false);
        Button2.SetActive(false);
        Button3.SetActive(false);
        Button4.SetActive(true);
        Button5.SetActive(false);

        score += 70f;
        stability -= 6f;
        UP3 = false;
        PlayerPrefs.SetInt("coin", coin);
        PlayerPrefs.SetFloat("sty", stability);
        PlayerPrefs.SetFloat("score", score);
        PlayerPrefs.SetFloat("state", States);
        NoteText.SetActive(false);
        Selectbutton.interactable = true;

    }
    /// <summary>
    /// Tier 4 adds 120 score, takes 10 stability and makes Button5 the shown button.
    /// </summary>
    IEnumerator Leveling4()
    {
        yield return new WaitForSeconds(Time4);
        States = 400;
        Button1.SetActive(false);
        Button2.SetActive(false);
        Button3.SetActive(false);
        Button4.SetActive(false);
        Button5.SetActive(true);

        score += 120f;
        stability -= 10f;
        UP4 = false;
        PlayerPrefs.SetInt("coin", coin);
        PlayerPrefs.SetFloat("sty", stability);
        PlayerPrefs.SetFloat("score", score);
        PlayerPrefs.SetFloat("state", States);
        NoteText.SetActive(false);
        Selectbutton.interactable = true;

    }
    /// <summary>
    /// Tier 5 adds 200 score and takes 15 stability; after all five tiers a new game ends at 510
    /// score and 32 stability.
    /// </summary>
    IEnumerator Leveling5()
    {
        yield return new WaitForSeconds(Time5);
        States = 500;
        Button1.SetActive(true);
        Button2.SetActive(false);
        Button3.SetActive(false);
        Button4.SetActive(false);
        ButtonNO.interactable = false;

         score += 200;
        stability -= 15;
        UP5 = false;
        PlayerPrefs.SetInt("coin", coin);
        PlayerPrefs.SetFloat("sty", stability);
        PlayerPrefs.SetFloat("score", score);
        PlayerPrefs.SetFloat("state", States);
        NoteText.SetActive(false);
        Selectbutton.interactable = true;
    }
    
}
