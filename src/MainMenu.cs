/*
 * Drives the main menu screen: it switches between the menu, environment, level, loading and exit
 * panels, stores choices and settings in PlayerPrefs, and loads the GamePlay scene. Awake picks
 * the first panel from two public static flags and restores the mute state, then Start clears the
 * restart flag and unlocks level buttons. Choosing an environment opens one of four level panels;
 * choosing a level shows the loading panel, ads unless unlocked, and schedules LoadLevel five
 * seconds later. Self-restarting coroutines swap pairs of scene objects every 1.5 seconds as a
 * looping animation.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using UnityEngine.Audio;
public class MainMenu : MonoBehaviour
{
    public GameObject MainMenuPanel;
    public GameObject LevelsPanel;
    public GameObject EnvironmentPanel;
    public GameObject LoadingPanel;

    public GameObject CityPanel;
    public GameObject ForestPanel;
    public GameObject DesertPanel;
    public GameObject SnowPanel;
    public GameObject exitpanel;
   
    /// <summary>
    /// Build1Obj/Build2obj are swapped by TrainOff on the exit screen; Build2MObj/Tunnel1Mobj are
    /// swapped by TrainOff2 on the main menu.
    /// </summary>
    public GameObject Build1Obj;
    public GameObject Build2obj;
    public GameObject Build2MObj;
    public GameObject Tunnel1Mobj;

    /// <summary>
    /// Buttons are enabled and their child "Image" hidden by Start only when the matching "LevelN"
    /// pref equals 1.
    /// </summary>
    public Button[] LevelButtons;

    public Sprite soundOn;
    public Sprite soundOff;

    public Button sound;
    public AudioMixer audio;

    public Material TrainMainColor;
    public Material TrainFrontColor;

    public GameObject Train;

    /// <summary>
    /// When set to 1 before this scene loads, Awake skips the main menu and opens the environment
    /// panel, then resets it to 0 so it applies once.
    /// </summary>
    public static int nextLevel;

    /// <summary>
    /// Mirrors the "Sound" pref: 1 means muted, 2 means on; defaults to on when the pref was never
    /// written.
    /// </summary>
    private bool isSoundOn = true;


    /// <summary>
    /// When 1, Awake goes straight to loading GamePlay; Start resets it to 0, which is safe because
    /// Awake runs before Start.
    /// </summary>
    public static int restart = 0;

    void Awake()
    {
        // Invoke and WaitForSeconds use scaled time, so if timeScale were left at 0 the 5-second
        // load and the animation coroutines would never fire.
        Time.timeScale = 1;
        if (restart == 1)
        {
	   LoadingPanel.SetActive(true);
			// Ads are skipped only when "ADSUNLOCK" is exactly 1; an unset pref reads as 0 and
			// still shows them.
			if(PlayerPrefs.GetInt("ADSUNLOCK") != 1)
			{
             admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.TOP_LEFT,0, "defaultBanner");

            // The interstitial is shown only if one is already loaded; otherwise just the banner
            // appears during the wait.
            if (admob.Admob.Instance().isInterstitialReady())
            {
                admob.Admob.Instance().showInterstitial();
            }
			}
            Invoke("LoadLevel", 5);
          

        }
        else
        {
            if (nextLevel == 1)
            {
                MainMenuPanel.SetActive(false);
                EnvironmentPanel.SetActive(true);
                nextLevel = 0;
            }
            else
            {
                MainMenuPanel.SetActive(true);
                StartCoroutine(TrainOff2());
            }
        }

        // A "Sound" value of 0 (never toggled) matches neither branch, so the volume stays as is
        // and the sprite keeps whatever the button already shows.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            AudioListener.volume = 0;
            sound.image.sprite = soundOff;
            isSoundOn = false;

        }
        else if (PlayerPrefs.GetInt("Sound") == 2)
        {
            AudioListener.volume = 1;
            sound.image.sprite = soundOn;
            isSoundOn = true;
        }
    }

    /// <summary>
    /// Unlock state is read from the prefs "Level1" to "Level13", each of which maps to
    /// LevelButtons[n-1]; the array needs at least 13 entries or indexing throws.
    /// </summary>
    void Start()
    {
        restart = 0;

        if (PlayerPrefs.GetInt("Level1") == 1)
        {
            LevelButtons[0].enabled = true;
            LevelButtons[0].transform.FindChild("Image").gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Level2") == 1)
        {
            LevelButtons[1].enabled = true;
            LevelButtons[1].transform.FindChild("Image").gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level3") == 1)
        {
            LevelButtons[2].enabled = true;
            LevelButtons[2].transform.FindChild("Image").gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level4") == 1)
        {
            LevelButtons[3].enabled = true;
            LevelButtons[3].transform.FindChild("Image").gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Level5") == 1)
        {
            LevelButtons[4].enabled = true;
            LevelButtons[4].transform.FindChild("Image").gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Level6") == 1)
        {
            LevelButtons[5].enabled = true;
            LevelButtons[5].transform.FindChild("Image").gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level7") == 1)
        {
            LevelButtons[6].enabled = true;
            LevelButtons[6].transform.FindChild("Image").gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level8") == 1)
        {
            LevelButtons[7].enabled = true;
            LevelButtons[7].transform.FindChild("Image").gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Level9") == 1)
        {
            LevelButtons[8].enabled = true;
            LevelButtons[8].transform.FindChild("Image").gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Level10") == 1)
        {
            LevelButtons[9].enabled = true;
            LevelButtons[9].transform.FindChild("Image").gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level11") == 1)
        {
            LevelButtons[10].enabled = true;
            LevelButtons[10].transform.FindChild("Image").gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level12") == 1)
        {
            LevelButtons[11].enabled = true;
            LevelButtons[11].transform.FindChild("Image").gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Level13") == 1)
        {
            LevelButtons[12].enabled = true;
            LevelButtons[12].transform.FindChild("Image").gameObject.SetActive(false);
        }

    }

    public void OnLevelSelection(int l)
    {

        // Stored in PlayerPrefs so the choice survives the scene change done later by LoadLevel.
        PlayerPrefs.SetInt("Level", l);

        CityPanel.gameObject.SetActive(false);
        DesertPanel.gameObject.SetActive(false);
        ForestPanel.gameObject.SetActive(false);
        SnowPanel.gameObject.SetActive(false);

        LoadingPanel.SetActive(true);
		if(PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {
        admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.TOP_LEFT,0, "defaultBanner");

        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
        }
		}
        // The 5-second delay keeps the loading panel and any ads on screen before LoadLevel
        // switches scenes.
        Invoke("LoadLevel", 5);



    }

    public void OnEnvironmentSelection(int e)
    {

        // Mapping is 1 City, 2 Desert, 3 Forest, 4 Snow; any other value still stores the pref but
        // leaves all four panels and the environment panel hidden.
        PlayerPrefs.SetInt("Environment", e);
        EnvironmentPanel.SetActive(false);
        // All level panels are hidden first so exactly one is visible after a valid selection.
        CityPanel.gameObject.SetActive(false);
        DesertPanel.gameObject.SetActive(false);
        ForestPanel.gameObject.SetActive(false);
        SnowPanel.gameObject.SetActive(false);

        if (e == 1)
        {
            CityPanel.gameObject.SetActive(true);
        }
        else if (e == 2)
        {
            DesertPanel.gameObject.SetActive(true);
        }
        else if (e == 3)
        {
            ForestPanel.gameObject.SetActive(true);
        }
        else if (e == 4)
        {
            SnowPanel.gameObject.SetActive(true);
        }

    }


    IEnumerator ShowAdmob()
    {
        yield return new WaitForSeconds(3.0f);

    }

    IEnumerator AsynchronousLoad()
    {
        // Scene activation is held back, so the scene loads but is not switched to while this loop
        // runs.
        AsyncOperation ao = Application.LoadLevelAsync("GamePlay");
        ao.allowSceneActivation = false;

        while (!ao.isDone)
        {
            // Unity reports async progress only up to 0.9 while activation is held, so dividing by
            // 0.9 rescales it to 0–1; for example 0.45 gives 0.5, logged as 50%.
            float progress = Mathf.Clamp01(ao.progress / 0.9f);
            Debug.Log("Loading progress: " + (progress * 100) + "%");


            yield return null;
        }

    }

    public void LoadLevel()
    {
        // Removes the banner shown under the name "defaultBanner" by Awake or OnLevelSelection
        // before leaving this scene.
        admob.Admob.Instance().removeBanner("defaultBanner");
 
        // Loads synchronously, so the frame blocks until GamePlay is ready.
        Application.LoadLevel("GamePlay");
    

    }


    public void OnPlayClick()
    {
        MainMenuPanel.SetActive(false);
        EnvironmentPanel.SetActive(true);
    }

    /// <summary>
    /// Returns from a level panel to the environment panel without changing the stored
    /// "Environment" value.
    /// </summary>
    public void OnBackClick()
    {
        CityPanel.gameObject.SetActive(false);
        DesertPanel.gameObject.SetActive(false);
        ForestPanel.gameObject.SetActive(false);
        SnowPanel.gameObject.SetActive(false);
        EnvironmentPanel.SetActive(true);

    }

    public void OnEnvironmentBackClick()
    {
        EnvironmentPanel.SetActive(false);
        MainMenuPanel.gameObject.SetActive(true);

    }
    public void OnRateUsClick()
    {
        Application.OpenURL("market://details?id=com.dalmelio.train.construct.railway.game.free");
    }
    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Dalmelio+Studio+Games");

    }
    /// <summary>
    /// Starts a new TrainOff loop each time it is called, so opening the exit panel repeatedly runs
    /// several loops at once.
    /// </summary>
    public void exitgame()
    {
        exitpanel.gameObject.SetActive(true);
        MainMenuPanel.gameObject.SetActive(false);
        StartCoroutine(TrainOff());
    }

    IEnumerator TrainOff()
    {

        // Each cycle shows Build2obj for 1.5 seconds, then Build1Obj for 1.5 seconds, then starts
        // a fresh copy of itself, so it repeats every 3 seconds until the object is disabled or
        // destroyed.
        yield return new WaitForSeconds(1.5f);
        Build1Obj.SetActive(false);
        Build2obj.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        Build1Obj.SetActive(true);
        Build2obj.SetActive(false);
        StartCoroutine(TrainOff());

    }
    IEnumerator TrainOff2()
    {

        // Same 3-second cycle as TrainOff, swapping Build2MObj and Tunnel1Mobj; Awake starts it
        // whenever the main menu is shown first.
        yield return new WaitForSeconds(1.5f);
        Build2MObj.SetActive(false);
        Tunnel1Mobj.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        Build2MObj.SetActive(true);
        Tunnel1Mobj.SetActive(false);
        StartCoroutine(TrainOff2());

    }
    public void BridgeBuilder1()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.dalmelio.bridge.construction.simulation.game.free");
    }
    public void BridgeBuilder2()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.dalmelio.bridge.constructor2.game");
    }
    public void yesExit()
    {

        Application.Quit();
    }
    public void NoExit()
    {
        exitpanel.gameObject.SetActive(false);
        MainMenuPanel.gameObject.SetActive(true);
    }

    public void Tunnel1()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.dalmelio.tunnel.construction.sim");

    }

    /// <summary>
    /// Flips between muted and on, setting volume, sprite and the "Sound" pref together so Awake
    /// can restore the same state next time.
    /// </summary>
    public void musicOnff()
    {
        if (isSoundOn)
        {
            sound.image.sprite = soundOff;
            AudioListener.volume = 0;
            isSoundOn = false;
            PlayerPrefs.SetInt("Sound", 1);
        }
        else
        {
            sound.image.sprite = soundOn;
            isSoundOn = true;
            AudioListener.volume = 1;
            PlayerPrefs.SetInt("Sound", 2);
        }
    }

  
}
