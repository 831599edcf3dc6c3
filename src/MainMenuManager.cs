/*
 * Runs the main menu. On start it shows ads, fills in the saved high score and coin total from
 * PlayerPrefs, resets the time scale and restores the saved sound state. Escape opens a quit
 * confirmation panel or closes it again. Every button handler plays the tick clip first, then
 * loads the game scene, opens a web page, quits, or flips the sound setting and saves it. Ft and
 * quit are the only state kept between calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuManager : MonoBehaviour {
    /// <summary>
    /// Static, so it keeps its value across scene loads. Play clears it on the first press, and
    /// nothing in this class sets it back to true.
    /// </summary>
    public static bool Ft = true;
    public Text Score;
    public Text Coins;
    public GameObject soundOff;
    public GameObject soundOn;
    public AudioClip tick;
    public GameObject MainMenuBtn, QuitPanel;
    /// <summary>
    /// True while the quit panel is open. Update reads it so that a second Escape closes the panel
    /// instead of opening it again.
    /// </summary>
    private bool quit;

    private void showAds()
    {
        AdsManager.ShowBanner();
        AdsManager.ShowAdmobInterstitial();
    }

    // Use this for initialization
    void Start () {
        showAds();
        Score.text = PlayerPrefs.GetInt("HighScore", 0).ToString();
        Coins.text = PlayerPrefs.GetInt("TotalCoins", 0).ToString();
		// Time.timeScale is global across scenes, so it is set back to 1 whenever the menu starts.
		Time.timeScale=1f;
        quit = false;
        // The "sound" key defaults to 1, so sound starts on when nothing has been saved. A stored
        // 0 mutes everything through the global AudioListener volume.
        if (PlayerPrefs.GetInt("sound",1)==0)
        {
            soundOff.SetActive(true);
            soundOn.SetActive(false);
            AudioListener.volume = 0;
            
        }
        else
        {
            soundOff.SetActive(false);
            soundOn.SetActive(true);
            AudioListener.volume = 1;
        }
        

        
     
    }
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GetComponent<AudioSource>().PlayOneShot(tick, 1f);
            // Escape toggles the panel. Closing it goes through No, so the button and panel state
            // match the No button exactly.
            if (quit)
            {
                quit = false;
                No();
            }
            else
            {
                quit = true;
                QuitPanel.SetActive(true);
                MainMenuBtn.SetActive(false);
            }
        }
    }

    public void Play()
    {
        if (Ft)
        {
            Ft = false;
        }
        GetComponent<AudioSource>().PlayOneShot(tick, 1f);
        // Loads the scene at build index 1.
        Application.LoadLevel(1);
    }
    public void MoreBtnFun()
    {
        GetComponent<AudioSource>().PlayOneShot(tick, 1f);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Publisher");
    }

    public void Rooster2LinkFun()
    {
        GetComponent<AudioSource>().PlayOneShot(tick, 1f);
        Application.OpenURL("https://play.google.com/store/apps/details?id=org.example.sequel");
    }
    public void No()
    {
        // No clears the quit flag itself, so pressing the No button by touch leaves Escape in step
        // with the panel.
        quit = false;
        GetComponent<AudioSource>().PlayOneShot(tick, 1f);
        MainMenuBtn.SetActive(true);
        QuitPanel.SetActive(false);
    }

    public void Yes()
    {
        GetComponent<AudioSource>().PlayOneShot(tick, 1f);
        Application.Quit();
    }


    /// <summary>
    /// Handler for the visible sound-on icon. It mutes audio, swaps the two icons and saves 0 so
    /// that Start restores the muted state next time.
    /// </summary>
    public void soundOnM()
    {
        GetComponent<AudioSource>().PlayOneShot(tick, 1f);
        soundOff.SetActive(true);
        soundOn.SetActive(false);
        PlayerPrefs.SetInt("sound", 0);
        PlayerPrefs.Save();
        AudioListener.volume = 0;
    }

    /// <summary>
    /// Handler for the sound-off icon. It reverses soundOnM and saves 1.
    /// </summary>
    public void soundOffM()
    {
        GetComponent<AudioSource>().PlayOneShot(tick, 1f);
        soundOff.SetActive(false);
        soundOn.SetActive(true);
        PlayerPrefs.SetInt("sound", 1);
        PlayerPrefs.Save();
        AudioListener.volume = 1;
    }
}
