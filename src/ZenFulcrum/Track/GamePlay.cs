/*
 * Runs a train level from the lead car, which carries a TrackCart as TrainCar1 and TrainCar2 do.
 * Tagged triggers along the track animate barriers, set signal lights red and then green after
 * timed coroutines, show warnings, pause the game for a tutorial and derail the train on a turn
 * taken too fast. Completion comes from lingering at a stop point; failure comes from a barrier
 * hit or a derailment. IsAdShow lets only the first result show its panel, pause with
 * Time.timeScale 0 and, on completion, advance the saved Level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace ZenFulcrum.Track
{
public class GamePlay : MonoBehaviour
{
    /// <summary>
    /// OnChangeCamView cycles these three, turning one off and the next on.
    /// </summary>
    public GameObject CockpitCam,OrbitCam,PassengerViewCam;
    /// <summary>
    /// i is the active camera's place in the cycle (0 cockpit, 1 orbit, 2 passenger); j counts stay
    /// calls on stop points and is only ever incremented.
    /// </summary>
    int i,j;
    public GameObject LevelCompletePanel,LevelFailPanel,InstructionPanel,PlayButton;
    public GameObject SpeedLimitText;
    public Slider SpeedSlider;

    /// <summary>
    /// Set by whichever result comes first, so a later result shows no second panel and unlocks
    /// nothing.
    /// </summary>
    bool IsAdShow;

	// Use this for initialization
	void Start ()
    {
		
	}
    public void OnChangeCamView()
    {
        // Starts at 0, so the first click goes from cockpit to orbit and the third returns to
        // cockpit.
        if(i == 0)
        {
            CockpitCam.SetActive(false);
            OrbitCam.SetActive(true);
            i++;
        }
        else
        if (i == 1)
        {
            OrbitCam.SetActive(false);
            PassengerViewCam.SetActive(true);
            i++;
        }
        else
        if (i == 2)
        {
            PassengerViewCam.SetActive(false);
            CockpitCam.SetActive(true);
            i = 0;
        }
    }

    // PlayButton's handler: ends the tutorial pause.
    public void OnPlayClick()
    {
        InstructionPanel.SetActive(false);
        PlayButton.SetActive(false);
        // WaitForSeconds uses scaled time, so pending coroutines stay frozen until time resumes
        // here.
        Time.timeScale = 1;
    }
    private void OnTriggerStay(Collider Other)
    {
        if (Other.gameObject.CompareTag("StopPoint"))
        {
            // The check runs before j increments, so completion fires on the 102nd stay call (j =
            // 101). That count is in physics steps and shared across all stop points.
            if(j > 100)
            {
                Debug.Log("Complete");
                // Removing the stop point ends further stay calls from it, even when IsAdShow
                // blocks the panel.
                Destroy(Other.gameObject);
              
                if (!IsAdShow)
                {
                    IsAdShow = true;
               
                    LevelCompletePanel.SetActive(true);
                    Time.timeScale = 0;
                    UnlockLevels();
                }
            }
            j++;
        }
    }
    private void OnCollisionEnter(Collision Col)
    {
        if (Col.gameObject.CompareTag("Barrier"))
        {
            // The crash sound plays on every barrier hit, but the panel and the pause happen only
            // if no result has shown yet.
            GameObject.Find("Directional Light").GetComponent<AudioSource>().Play();

            if (!IsAdShow)
            {
                IsAdShow = true;
                LevelFailPanel.SetActive(true);
                GameObject.Find("HitBarrierText").GetComponent<Text>().enabled = true;
             
                Time.timeScale = 0;
            }
        }
    }
    private void OnTriggerEnter(Collider Other)
    {
        // Signal starts both barrier animators and Signal2 only the first; the Reach tags later
        // open them through the coroutines.
        if (Other.gameObject.CompareTag("Signal"))
        {
            GameObject.Find("SignalBarrier").GetComponent<Animator>().enabled = true;
            GameObject.Find("Signal2Barrier").GetComponent<Animator>().enabled = true;
        }
        if (Other.gameObject.CompareTag("Signal2"))
        {
            GameObject.Find("SignalBarrier").GetComponent<Animator>().enabled = true;
        }
        // The passing train is sent now, and the signal opens 5 seconds later.
        if (Other.gameObject.CompareTag("ReachSignal"))
        {
            GameObject.Find("PassingTrain").GetComponent<Animator>().enabled = true;
            StartCoroutine("WaitForSignalOpenning");
        }
        if (Other.gameObject.CompareTag("ReachSignal2"))
        {
            GameObject.Find("PassingTrain2").GetComponent<Animator>().enabled = true;
            StartCoroutine("WaitForSignalOpenning2");
        }
        // Turning off isKinematic hands the rocks to physics so they fall; the text hides after 3
        // seconds.
        if (Other.gameObject.CompareTag("LandSliding"))
        {
            GameObject.Find("LandSlidingText").GetComponent<Text>().enabled = true;
            GameObject.Find("RockSlide").GetComponent<Rigidbody>().isKinematic = false;
            GameObject.Find("RockSlide2").GetComponent<Rigidbody>().isKinematic = false;
            StartCoroutine("WaitForLandSlidingTextClose");
        }
        // Starts the barrier animation and sets both lights red. ReachCheckPost repeats this,
        // hides the warning and turns the lights green 5 seconds later.
        if (Other.gameObject.CompareTag("CheckPost"))
        {
            GameObject.Find("CheckPostText").GetComponent<Text>().enabled = true;
            GameObject.Find("CheckPostBarrier").GetComponent<Animator>().enabled = true;
            GameObject.Find("SignalLightCP").GetComponent<Light>().color = Color.red;
            GameObject.Find("SignalLightCP2").GetComponent<Light>().color = Color.red;
        }
        if (Other.gameObject.CompareTag("ReachCheckPost"))
        {
            GameObject.Find("CheckPostBarrier").GetComponent<Animator>().enabled = true;
            GameObject.Find("SignalLightCP").GetComponent<Light>().color = Color.red;
            GameObject.Find("SignalLightCP2").GetComponent<Light>().color = Color.red;
            GameObject.Find("CheckPostText").GetComponent<Text>().enabled = false;

            StartCoroutine("WaitForCheckPostSignalOpenning");
        }
        // Destroying the trigger shows the tutorial only once; the game stays paused until
        // OnPlayClick.
        if (Other.gameObject.CompareTag("Tutorial"))
        {
            Destroy(Other.gameObject);
            SpeedLimitText.SetActive(true);
            InstructionPanel.SetActive(true);
            PlayButton.SetActive(true);
            Time.timeScale = 0;
        }

        // Each turn collider derails the train only when the slider is strictly above 25; at 25 or
        // below the turn passes. The matching camera shows the derailment.
        if (Other.gameObject.CompareTag("TurnCollider1") && SpeedSlider.value > 25)
        {
            GameObject.Find("TurnColliderOneCam").GetComponent<Camera>().enabled = true;

            DeTrackTrain();
            
        }
        if (Other.gameObject.CompareTag("TurnCollider2") && SpeedSlider.value > 25)
        {
            GameObject.Find("TurnColliderTwoCam").GetComponent<Camera>().enabled = true;

            DeTrackTrain();
            
        }
        if (Other.gameObject.CompareTag("TurnCollider3") && SpeedSlider.value > 25)
        {
            GameObject.Find("TurnColliderThreeCam").GetComponent<Camera>().enabled = true;

            DeTrackTrain();
            
        }
        if (Other.gameObject.CompareTag("TurnCollider4") && SpeedSlider.value > 25)
        {
            GameObject.Find("TurnColliderFourCam").GetComponent<Camera>().enabled = true;

            DeTrackTrain();
            
        }


    }
    IEnumerator WaitForLandSlidingTextClose()
    {
        yield return new WaitForSeconds(3f);
        GameObject.Find("LandSlidingText").GetComponent<Text>().enabled = false;
    }
    /// <summary>
    /// Five seconds after the passing train starts, all four lights turn green and both barriers
    /// get SignalOpen.
    /// </summary>
    IEnumerator WaitForSignalOpenning()
    {
        yield return new WaitForSeconds(5f);
        GameObject.Find("SignalLight").GetComponent<Light>().color = Color.green;
        GameObject.Find("SignalLight2").GetComponent<Light>().color = Color.green;
        GameObject.Find("SignalLight3").GetComponent<Light>().color = Color.green;
        GameObject.Find("SignalLight4").GetComponent<Light>().color = Color.green;
        GameObject.Find("SignalBarrier").GetComponent<Animator>().SetBool("SignalOpen", true);
        GameObject.Find("Signal2Barrier").GetComponent<Animator>().SetBool("SignalOpen", true);
    }
    IEnumerator WaitForSignalOpenning2()
    {
        yield return new WaitForSeconds(5f);
        GameObject.Find("SignalLight").GetComponent<Light>().color = Color.green;
        GameObject.Find("SignalLight2").GetComponent<Light>().color = Color.green;
        GameObject.Find("SignalBarrier").GetComponent<Animator>().SetBool("SignalOpen", true);
    }
    IEnumerator WaitForCheckPostSignalOpenning()
    {
        yield return new WaitForSeconds(5f);
        GameObject.Find("SignalLightCP").GetComponent<Light>().color = Color.green;
        GameObject.Find("SignalLightCP2").GetComponent<Light>().color = Color.green;
        GameObject.Find("CheckPostBarrier").GetComponent<Animator>().SetBool("SignalOpen", true);
    }

    /// <summary>
    /// Disables TrackCart on this car and both trailing cars and enables the trailing cars' box
    /// colliders; the fail panel follows after 3 seconds.
    /// </summary>
    void DeTrackTrain()
    {
        GameObject.Find("Directional Light").GetComponent<AudioSource>().Play();
        GetComponent<TrackCart>().enabled = false;
        GameObject.Find("TrainCar1").GetComponent<TrackCart>().enabled = false;
        GameObject.Find("TrainCar2").GetComponent<TrackCart>().enabled = false;

        GameObject.Find("TrainCar1").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("TrainCar2").GetComponent<BoxCollider>().enabled = true;
        StartCoroutine("WaitForLevelFailPanel");

    }
    /// <summary>
    /// Skips the panel if another result showed during the 3-second wait.
    /// </summary>
    IEnumerator WaitForLevelFailPanel()
    {
        yield return new WaitForSeconds(3f);

        if (!IsAdShow)
        {
            IsAdShow = true;
            LevelFailPanel.SetActive(true);
            GameObject.Find("SpeedLimitText").GetComponent<Text>().enabled = true;
          
            Time.timeScale = 0;
        }
    }
    /// <summary>
    /// Each call raises the saved Level by one and stores T under the next level's unlock key; the
    /// else-if chain stops at the first match. Example: Level 3 becomes 4 and LevelFourUnlock is
    /// set. A missing key reads as 0 and, like 15 or higher, changes nothing.
    /// </summary>
    void UnlockLevels()
    {
       
        if(PlayerPrefs.GetInt("Level") == 1)
        {
            PlayerPrefs.SetInt("Level", 2);
            PlayerPrefs.SetString("LevelTwoUnlock","T");
        } else
        if (PlayerPrefs.GetInt("Level") == 2)
        {
            PlayerPrefs.SetInt("Level", 3);
            PlayerPrefs.SetString("LevelThreeUnlock", "T");
        }
        else
        if (PlayerPrefs.GetInt("Level") == 3)
        {
            PlayerPrefs.SetInt("Level", 4);
            PlayerPrefs.SetString("LevelFourUnlock", "T");
        }
        else
        if (PlayerPrefs.GetInt("Level") == 4)
        {
            PlayerPrefs.SetInt("Level", 5);
            PlayerPrefs.SetString("LevelFiveUnlock", "T");
        }
        else
        if (PlayerPrefs.GetInt("Level") == 5)
        {
            PlayerPrefs.SetInt("Level", 6);
            PlayerPrefs.SetString("LevelSixUnlock", "T");
        }
        else
        if (PlayerPrefs.GetInt("Level") == 6)
        {
            PlayerPrefs.SetInt("Level", 7);
            PlayerPrefs.SetString("LevelSevenUnlock", "T");
        }
        else
        if (PlayerPrefs.GetInt("Level") == 7)
        {
            PlayerPrefs.SetInt("Level", 8);
            PlayerPrefs.SetString("LevelEightUnlock", "T");
        }
        else
        if (PlayerPrefs.GetInt("Level") == 8)
        {
            PlayerPrefs.SetInt("Level", 9);
            PlayerPrefs.SetString("LevelNineUnlock", "T");
        }
        else
        if (PlayerPrefs.GetInt("Level") == 9)
        {
            PlayerPrefs.SetInt("Level", 10);
            PlayerPrefs.SetString("LevelTenUnlock", "T");
        }
        else
        if (PlayerPrefs.GetInt("Level") == 10)
        {
            PlayerPrefs.SetInt("Level", 11);
            PlayerPrefs.SetString("LevelElevenUnlock", "T");
        }
        else
        if (PlayerPrefs.GetInt("Level") == 11)
        {
            PlayerPrefs.SetInt("Level", 12);
            PlayerPrefs.SetString("LevelTwelveUnlock", "T");
        }
        else
        if (PlayerPrefs.GetInt("Level") == 12)
        {
            PlayerPrefs.SetInt("Level", 13);
            PlayerPrefs.SetString("LevelThirteenUnlock", "T");
        }
        else
        if (PlayerPrefs.GetInt("Level") == 13)
        {
            PlayerPrefs.SetInt("Level", 14);
            PlayerPrefs.SetString("LevelFourteenUnlock", "T");
        }
        else
        if (PlayerPrefs.GetInt("Level") == 14)
        {
            PlayerPrefs.SetInt("Level", 15);
            PlayerPrefs.SetString("LevelFifteenUnlock", "T");
        }
    }
}
}
