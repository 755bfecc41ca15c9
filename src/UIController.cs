/*
 * Runs the menu and in-level buttons and the on-screen clock. Start sets one star image per level
 * from the PlayerPrefs flags "Level01" to "Level12", which gameController saves on a win. The
 * LevelNN button methods read the same flags, so a level opens only after the one before it is
 * won. Update advances the clock every frame. Other buttons toggle panels held by gameController,
 * flip moveBoats using BoatController's passenger count, and reload the scene; retries are counted
 * in a static field that survives reloads and shows an ad on every third one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIController : MonoBehaviour
{

    //For Stack Gamestate Switch
    public static UIController instance;

    //For Scene gamestates
    gameController gameControl;

    //For animal loading
    BoatController boatControl;

    //UI Timer 
    public Text timerText;
    /// <summary>
    /// Accumulates frame time as a float; the display truncates it to whole seconds.
    /// </summary>
    float secondsCount;
    int minuteCount, hourCount;
    public long levelTime;

    //Change sprites to after win sprites
    public Sprite newSpriteLvl1;
    public Sprite newSpriteLvl2;
    public Sprite newSpriteLvl3;
    public Sprite newSpriteLvl4;
    public Sprite newSpriteLvl5;
    public Sprite newSpriteLvl6;
    public Sprite newSpriteLvl7;
    public Sprite newSpriteLvl8;
    public Sprite newSpriteLvl9;
    public Sprite newSpriteLvl10;
    public Sprite newSpriteLvl11;
    public Sprite newSpriteLvl12;

    //Change the star sprites to on and off sprites
    public Sprite starOff;
    public Sprite starOn;

    //Star images per level
    public GameObject theImageLvl1;
    public GameObject theImageLvl2;
    public GameObject theImageLvl3;
    public GameObject theImageLvl4;
    public GameObject theImageLvl5;
    public GameObject theImageLvl6;
    public GameObject theImageLvl7;
    public GameObject theImageLvl8;
    public GameObject theImageLvl9;
    public GameObject theImageLvl10;
    public GameObject theImageLvl11;
    public GameObject theImageLvl12;

    //What is the tutorial panel
    public GameObject tutorialPanel;

    //How many times lost
    public static int numberTimesFailed;

    //Boats move boolean
    public bool moveBoats;

    adManager theAds;

    public Sprite OriginalPic;

    void Awake()
    {
        // CurrentScene calls showInterstitialAd on this reference, so an adManager must be present
        // in the scene.
        theAds = FindObjectOfType<adManager>();

        if (instance == null)
        {
            instance = this;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        gameControl = FindObjectOfType<gameController>();
        boatControl = FindObjectOfType<BoatController>();

        // GetInt returns 0 for a key that was never saved, so a level that was never won shows
        // starOff; only the exact value 1 lights the star.
        if(PlayerPrefs.GetInt("Level01") == 1)
        {
            theImageLvl1.GetComponent<Image>().sprite = starOn;
        }
        else
        {
            theImageLvl1.GetComponent<Image>().sprite = starOff;
        }
        if(PlayerPrefs.GetInt("Level02") == 1)
        {
            theImageLvl2.GetComponent<Image>().sprite = starOn;
        }
        else
        {
            theImageLvl2.GetComponent<Image>().sprite = starOff;
        }
        if(PlayerPrefs.GetInt("Level03") == 1)
        {
            theImageLvl3.GetComponent<Image>().sprite = starOn;
        }
        else
        {
            theImageLvl3.GetComponent<Image>().sprite = starOff;
        }
        if(PlayerPrefs.GetInt("Level04") == 1)
        {
            theImageLvl4.GetComponent<Image>().sprite = starOn;
        }
        else
        {
            theImageLvl4.GetComponent<Image>().sprite = starOff;
        }
        if(PlayerPrefs.GetInt("Level05") == 1)
        {
            theImageLvl5.GetComponent<Image>().sprite = starOn;
        }
        else
        {
            theImageLvl5.GetComponent<Image>().sprite = starOff;
        }
        if(PlayerPrefs.GetInt("Level06") == 1)
        {
            theImageLvl6.GetComponent<Image>().sprite = starOn;
        }
        else
        {
            theImageLvl6.GetComponent<Image>().sprite = starOff;
        }
        if(PlayerPrefs.GetInt("Level07") == 1)
        {
            theImageLvl7.GetComponent<Image>().sprite = starOn;
        }
        else
        {
            theImageLvl7.GetComponent<Image>().sprite = starOff;
        }
        if(PlayerPrefs.GetInt("Level08") == 1)
        {
            theImageLvl8.GetComponent<Image>().sprite = starOn;
        }
        else
        {
            theImageLvl8.GetComponent<Image>().sprite = starOff;
        }
        if(PlayerPrefs.GetInt("Level09") == 1)
        {
            theImageLvl9.GetComponent<Image>().sprite = starOn;
        }
        else
        {
            theImageLvl9.GetComponent<Image>().sprite = starOff;
        }
        if(PlayerPrefs.GetInt("Level10") == 1)
        {
            theImageLvl10.GetComponent<Image>().sprite = starOn;
        }
        else
        {
            theImageLvl10.GetComponent<Image>().sprite = starOff;
        }
        if(PlayerPrefs.GetInt("Level11") == 1)
        {
            theImageLvl11.GetComponent<Image>().sprite = starOn;
        }
        else
        {
            theImageLvl11.GetComponent<Image>().sprite = starOff;
        }
        if(PlayerPrefs.GetInt("Level12") == 1)
        {
            theImageLvl12.GetComponent<Image>().sprite = starOn;
        }
        else
        {
            theImageLvl12.GetComponent<Image>().sprite = starOff;
        }
    }

    // Update is called once per frame
    void Update()
    {
        UpdateTimerUI();
    }

    /// <summary>
    /// Seconds carry into minutes at 60 and minutes into hours at 60; hours have no cap.
    /// </summary>
    public void UpdateTimerUI()
    {
        secondsCount += Time.deltaTime;
        // Example: at 59.99 s, a 0.02 s frame gives 60.01, which adds a minute and sets seconds to
        // 0, dropping the 0.01.
        if (secondsCount >= 60)
        {
            minuteCount++;
            secondsCount = 0;
        }
        if (minuteCount >= 60)
        {
            hourCount++;
            minuteCount = 0;
        }
        // No zero padding: 1 hour, 5 minutes and 7.8 seconds shows as 1h:5m:7s because the cast
        // truncates.
        timerText.text = hourCount + "h:" + minuteCount + "m:" + (int)secondsCount + "s";
    }

    public void NextScene()
    {
        // Depends on build order: the next scene is whatever sits at buildIndex + 1; PreviousScene
        // uses - 1 the same way.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
    public void quitGame()
    {
        Application.Quit();
    }
    public void PreviousScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
    }

    public void levelSelection()
    {
        SceneManager.LoadScene("SceneSelection");
    }

    public void Level01()
    {
        SceneManager.LoadScene("Level01");
    }
    /// <summary>
    /// Level02 to Level12 each load only when the previous level's flag is 1; otherwise the click
    /// does nothing and shows nothing. Level01 has no gate.
    /// </summary>
    public void Level02()
    {
        if(PlayerPrefs.GetInt("Level01") == 1)
        {
            SceneManager.LoadScene("Level02");
        }
    }
    public void Level03()
    {
        if (PlayerPrefs.GetInt("Level02") == 1)
        {
            SceneManager.LoadScene("Level03");
        }
    }
    public void Level04()
    {
        if (PlayerPrefs.GetInt("Level03") == 1)
        {
            SceneManager.LoadScene("Level04");
        }
    }
    public void Level05()
    {
        if (PlayerPrefs.GetInt("Level04") == 1)
        {
            SceneManager.LoadScene("Level05");
        }
    }
    public void Level06()
    {
        if (PlayerPrefs.GetInt("Level05") == 1)
        {
            SceneManager.LoadScene("Level06");
        }
    }
    public void Level07()
    {
        if (PlayerPrefs.GetInt("Level06") == 1)
        {
            SceneManager.LoadScene("Level07");
        }
    }
    public void Level08()
    {
        if (PlayerPrefs.GetInt("Level07") == 1)
        {
            SceneManager.LoadScene("Level08");
        }
    }
    public void Level09()
    {
        if (PlayerPrefs.GetInt("Level08") == 1)
        {
            SceneManager.LoadScene("Level09");
        }
    }
    public void Level10()
    {
        if (PlayerPrefs.GetInt("Level09") == 1)
        {
            SceneManager.LoadScene("Level10");
        }
    }
    public void Level11()
    {
        if (PlayerPrefs.GetInt("Level10") == 1)
        {
            SceneManager.LoadScene("Level11");
        }
    }
    public void Level12()
    {
        if (PlayerPrefs.GetInt("Level11") == 1)
        {
            SceneManager.LoadScene("Level12");
        }
    }

    /// <summary>
    /// Every animal controller checks startGame before reacting to a click, so this is what lets
    /// the player move animals.
    /// </summary>
    public void startScreenOff()
    {
        gameControl.startLevel.SetActive(false);
        gameControl.startGame = true;
    }

    public void helpScreen()
    {
        if (gameControl.HelpPanel.activeSelf == true)
        {
            gameControl.HelpPanel.SetActive(false);
        }
        else
        {
            gameControl.HelpPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Turns moveBoats on only when it is off and numberInBoat is not 0. Any other call turns it
    /// off, so pressing while it is on always stops it, and pressing with an empty boat leaves it
    /// off.
    /// </summary>
    public void moveTheBoat()
    {
        if(!moveBoats && boatControl.numberInBoat != 0)
        {
            moveBoats = true;
        }
        else
        {
            moveBoats = false;
        }
    }

    /// <summary>
    /// Retry button. numberTimesFailed is static, so the count keeps growing across reloads of the
    /// scene.
    /// </summary>
    public void CurrentScene()
    {
        numberTimesFailed += 1;
        // LoadScene completes on the next frame, so the counter check below still runs in this
        // call.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

        // Example: the third retry raises the count to 3, shows the interstitial and resets the
        // count to 0, so the next ad comes on the sixth retry.
        if(numberTimesFailed >= 3)
        {
            theAds.showInterstitialAd();
            numberTimesFailed = 0;
        }
        Debug.Log(numberTimesFailed);
    }

    public void ShowLeaderBoard()
    {
        Social.ShowLeaderboardUI();
    }

    public void tutorialScreen()
    {
        if(tutorialPanel.activeSelf == true)
        {
            tutorialPanel.SetActive(false);
        }
        else
        {
            tutorialPanel.SetActive(true);
        }
    }
}
