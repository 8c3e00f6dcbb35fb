/*
 * Coordinates a level's brick-laying sequence and its on-screen prompts through static integer
 * flags that other scripts set. Start chooses which objects to show from the saved Level and
 * Environment preferences and zeroes the counters. Update polls the flags each frame: BlockStatus
 * hides the next RailBlock, BrickDropStatus starts the next falling-brick Animator and schedules a
 * path brick, crawlerControlStatus swaps the crawler controls and the forward and back animators,
 * and the user*Text flags write prompts that timed callbacks blank. RailBlockDrop and
 * TrainConstructorMove chain Invoke calls to drop bricks, start TrainMove and run the follow
 * camera.
 */
using UnityEngine;
using UnityEngine.UI;
public class Level3BlockManage : MonoBehaviour
{
    public GameObject[] RailBlock;
    public GameObject[] BlockPosition;
    public GameObject[] BrickFallDown;
    public GameObject[] BrickFallDown2;

    public GameObject[] BrickOnPath;
    public GameObject[] BrickOnPathCity;
    public GameObject[] BrickOnPathCity22;
    /// <summary>
    /// Index of the next falling brick; Update starts bricks only while it is at most 4, so at most
    /// five drop.
    /// </summary>
    public static int brickFallCounter = 0;
    /// <summary>
    /// Index of the next path brick, advanced only by BrickOnPathFiun in whichever array the level
    /// and environment select.
    /// </summary>
    public static int brickOnPathCounter;

    /// <summary>
    /// Set to 1 elsewhere, e.g. InnerBlockPick.BlockStop, to hide the next rail block; Update
    /// resets it.
    /// </summary>
    public static int BlockStatus;
    /// <summary>
    /// Set to 1 to drop one brick on the next frame, by RailBlockDrop and BrickAgain1.
    /// </summary>
    public static int BrickDropStatus;

    public GameObject CameraBrickFollow;
    public GameObject CrawlerMovement;

    public GameObject RightOrangeCity;

    public GameObject LtPntCityLevel2;
    public GameObject LtPntCityLevel3;

    public GameObject LtPntCityLvl4S1;
    public GameObject LtPntCityLvl4S2;

    public GameObject CrawlerCOntrol;
    public GameObject RightOrange;
    public GameObject PathBricks;
    public GameObject RightOrangeDesert;
    public GameObject StartCamera;


    public GameObject FOrward;
    public GameObject Back;


    public GameObject TrainBtn;
    public GameObject LadderBtn;
    public Button Train;
    public Button Leader;

    /// <summary>
    /// 1 while the crawler controls are shown and 0 when they are hidden, written alongside each
    /// control change.
    /// </summary>
    public static int TrainConstBtn;
    public Text user;
    /// <summary>
    /// Command code handled once per frame: 1 and 72 show the controls (72 also reactivates
    /// FOrward), 2 and 3 hide them with different prompts, 4 can switch to the Back animator, and 5
    /// hides the controls and returns to FOrward; each branch resets it to 0.
    /// </summary>
    public static int crawlerControlStatus;

    /// <summary>
    /// 1 shows LadderBtn with its prompt; 2 hides both the train and ladder buttons.
    /// </summary>
    public static int TrainLadderContStatus;

    public static int startCameraActive = 0;
    public static int brickHideCounter;
    bool playOnce1;
    bool playOnce2;

    /// <summary>
    /// Prompt flags: while one is 1, Update rewrites its message every frame and schedules its
    /// ...TextOff, which clears that flag and blanks the text.
    /// </summary>
    public static int user1Text;
    public static int user2Text;
    public static int user3Text;
    public static int user4Text;
    public static int user5Text;

    public static int userLadderText;
    public static int userTrainText;
    /// <summary>
    /// Index of the next RailBlock to hide; unlike the static counters it is per instance and reset
    /// in Start.
    /// </summary>
    int BlockNumber;
    // Use this for initialization
    void Start()
    {
        // Static fields keep their values across scene loads, so the shared flags and counters are
        // reset here.
        TrainConstBtn = 0;
        startCameraActive = 0;

        // Level 2 with environment 1 or 2, level 3 with environment 3, and level 4 with
        // environment 1 each show their start objects and hide an orange marker; other
        // combinations change nothing here.
        if (PlayerPrefs.GetInt("Level") == 2)
        {
            if (PlayerPrefs.GetInt("Environment") == 1)
            {
                LtPntCityLevel2.gameObject.SetActive(true);
                CrawlerMovement.gameObject.SetActive(true);

                RightOrangeCity.gameObject.SetActive(false);
            }

            if (PlayerPrefs.GetInt("Environment") == 2)
            {
                LtPntCityLevel2.gameObject.SetActive(true);
                CrawlerMovement.gameObject.SetActive(true);

                RightOrangeDesert.gameObject.SetActive(false);
            }

        }

        if (PlayerPrefs.GetInt("Level") == 3)
        {
            if (PlayerPrefs.GetInt("Environment") == 3)
            {
                CrawlerMovement.gameObject.SetActive(true);
                PathBricks.gameObject.SetActive(true);
                RightOrange.gameObject.SetActive(false);
            }
        }

        if (PlayerPrefs.GetInt("Level") == 4)
        {
            if (PlayerPrefs.GetInt("Environment") == 1)
            {
                LtPntCityLvl4S1.gameObject.SetActive(true);
                CrawlerMovement.gameObject.SetActive(true);

                RightOrangeCity.gameObject.SetActive(false);
            }
        }


        user1Text = 0;
        user2Text = 0;
        BlockNumber = 0;
        user3Text = 0;
        user4Text = 0;
        user5Text = 0;
        userLadderText = 0;
        userTrainText = 0;

        brickFallCounter = 0;
        brickOnPathCounter = 0;
        brickHideCounter = 0;



    }

    // Update is called once per frame
    void Update()
    {
        
        // Swaps the follow camera for StartCamera and the level-4 stage-1 object for stage 2, once
        // per signal.
        if (startCameraActive == 1)
        {
            CameraBrickFollow.gameObject.SetActive(false);
            StartCamera.gameObject.SetActive(true);

            LtPntCityLvl4S1.gameObject.SetActive(false);
            LtPntCityLvl4S2.gameObject.SetActive(true);

            startCameraActive = 0;
        }

        if (BlockStatus == 1)
        {
            print("When True" + BlockNumber);
            MoveCrawler.hitstatusChange = false;
            // Example: the first signal hides RailBlock[0], the second RailBlock[1].
            RailBlock[BlockNumber].gameObject.SetActive(false);
            BlockNumber = BlockNumber + 1;
            BlockStatus = 0;
            


        }



        if (BrickDropStatus == 1)
        {
            // Only counter values 0 to 4 drop a brick; a sixth signal just clears the flag.
            if (brickFallCounter <= 4)
            {
                // The flag picks which brick set falls, BrickFallDown2 when true; BrickFromTopOff
                // uses the same test when hiding.
                if(CrawlerInitailizeManege.flag == true)
                {
                    print("Hereee");
                    BrickFallDown2[brickFallCounter].gameObject.GetComponent<Animator>().enabled = true;
                }
                else
                {
                    BrickFallDown[brickFallCounter].gameObject.GetComponent<Animator>().enabled = true;
                }
                // Bricks at index 3 and 4 reach the path after 5.2 s and earlier ones after 4.2 s;
                // each call adds one path brick.
                if (brickFallCounter > 2)
                {
                    Invoke("BrickOnPathFiun", 5.2f);
                }
                else
                {
                    Invoke("BrickOnPathFiun", 4.2f);
                }
                if (brickFallCounter == 4)
                {
                    print("44444444444");
                }
                brickFallCounter++;
            }
            // Reset even when no brick dropped, so extra signals are discarded rather than queued.
            BrickDropStatus = 0;
        }

        if (TrainLadderContStatus == 1)
        {
            userLadderText = 1;
            LadderBtn.gameObject.SetActive(true);
            TrainLadderContStatus = 0;
        }

        if (TrainLadderContStatus == 2)
        {
            TrainBtn.gameObject.SetActive(false);
            LadderBtn.gameObject.SetActive(false);
            TrainLadderContStatus = 0;
        }



        if (userLadderText == 1)
        {
            // Because this runs every frame while the flag is 1, several userLadderText1Off calls
            // can queue; the first to run clears the flag and text.
            Invoke("userLadderText1Off", 2f);
            user.text = "Drop the Ladder";

        }

        if (userTrainText == 1)
        {
            Invoke("userTrainText1Off", 2f);
            user.text = "Drive the Train";

        }



        if (crawlerControlStatus == 1 )
        {
            // Branch 1 enables FOrward's Animator only when PlayUI.CrawlerForwardAnim is 1; the
            // controls appear either way.
            if(PlayUI.CrawlerForwardAnim == 1)
            {
                FOrward.gameObject.GetComponent<Animator>().enabled = true;
                Back.gameObject.SetActive(false);
            }


            user1Text = 1;

          
           
            CrawlerCOntrol.gameObject.SetActive(true);
            TrainConstBtn = 1;
            crawlerControlStatus = 0;
        }

        // Same as branch 1, except that FOrward is also reactivated before its Animator is
        // enabled.
        if (crawlerControlStatus == 72)
        {
            user1Text = 1;



          
            CrawlerCOntrol.gameObject.SetActive(true);
            if (PlayUI.CrawlerForwardAnim == 1)
            {
                FOrward.gameObject.SetActive(true);
                FOrward.gameObject.GetComponent<Animator>().enabled = true;
                Back.gameObject.SetActive(false);
            }
            TrainConstBtn = 1;
            crawlerControlStatus = 0;
        }




        if (crawlerControlStatus == 2 )
        {
      


            user2Text = 1;

            CrawlerCOntrol.gameObject.SetActive(false);
            TrainConstBtn = 0;
            crawlerControlStatus = 0;
        }

        if (crawlerControlStatus == 3)
        {
           

            user3Text = 1;

            CrawlerCOntrol.gameObject.SetActive(false);
            TrainConstBtn = 0;
            crawlerControlStatus = 0;
        }

        if (crawlerControlStatus == 4)
        {
            // Switches to the Back animator only when PlayUI reports back animation without
            // forward; the controls are shown either way.
            if ((PlayUI.CrawlerForwardAnim == 0) && (PlayUI.CrawlerBackAnim == 1))
            {
                FOrward.gameObject.GetComponent<Animator>().enabled = false;
                FOrward.gameObject.SetActive(false);
                Back.gameObject.SetActive(true);
                Back.gameObject.GetComponent<Animator>().enabled = true;
            }

       
            user4Text = 1;

            CrawlerCOntrol.gameObject.SetActive(true);
            TrainConstBtn = 1;
            crawlerControlStatus = 0;
        }

        if (crawlerControlStatus == 5)
        {
            // Restores the forward state: controls hidden, Back off, FOrward on with its Animator
            // running.
            CrawlerCOntrol.gameObject.SetActive(false);
            Back.gameObject.GetComponent<Animator>().enabled = false;
            Back.gameObject.SetActive(false);
            FOrward.gameObject.SetActive(true);
            FOrward.gameObject.GetComponent<Animator>().enabled = true;
            TrainConstBtn = 0;
            crawlerControlStatus = 0;
        }





        // Each active flag overwrites user.text in turn, so when several are 1 the last one in
        // this order wins; e.g. user1Text and user4Text together show the park prompt.
        if (user1Text == 1)
        {
            Invoke("User1TextOff", 1.7f);
            user.text = "Drive Train Constructor Crawler";
        }

        if (user2Text == 1)
        {
            Invoke("User2TextOff", 2.0f);
            user.text = "Pick the Ladder in Train Constructor Crawler";
        }

        if (user3Text == 1)
        {
            Invoke("User3TextOff", 2.0f);
            user.text = "Drop the Ladder from Train Constructor Crawler";
        }

       

        if (user4Text == 1)
        {
            Invoke("User4TextOff", 2.0f);
            user.text = "Press Back to Park Train Constructor Crawler";
        }

        if (user5Text == 1)
        {
            Invoke("User5TextOff", 2.0f);
            user.text = "Drop the Ladder to Destination";
        }
    }

    /// <summary>
    /// Each ...Off method clears only its own flag but blanks the shared text, so it can also erase
    /// a prompt from another flag.
    /// </summary>
    void User1TextOff()
    {
        user1Text = 0;
        user.text = " ";

    }

    void User2TextOff()
    {
        user2Text = 0;
        user.text = " ";

    }

    void User3TextOff()
    {
        user3Text = 0;
        user.text = " ";

    }

    void User4TextOff()
    {
        user4Text = 0;
        user.text = " ";

    }

    void User5TextOff()
    {
        user5Text = 0;
        user.text = " ";

    }

    void userLadderText1Off()
    {
        userLadderText = 0;
        user.text = " ";
    }

    void userTrainText1Off()
    {
        userTrainText = 0;
        user.text = " ";
    }

    /// <summary>
    /// Shows the next path brick for the saved level: BrickOnPathCity on level 2 with environment 1
    /// or 2 and on level 4 with environment 1 and flag false, BrickOnPathCity22 on level 4 with
    /// environment 1 and flag true, and BrickOnPath on level 3 with environment 3; otherwise
    /// nothing changes and the counter stays.
    /// </summary>
    void BrickOnPathFiun()
    {
        if (PlayerPrefs.GetInt("Level") == 2)
        {
            if ((PlayerPrefs.GetInt("Environment") == 1) || (PlayerPrefs.GetInt("Environment") == 2))
            {
                BrickOnPathCity[brickOnPathCounter].gameObject.SetActive(true);
                brickOnPathCounter++;
            }
        }
        else if(PlayerPrefs.GetInt("Level") == 4)
        {
            if ((PlayerPrefs.GetInt("Environment") == 1) && (CrawlerInitailizeManege.flag == false))
            {
                BrickOnPathCity[brickOnPathCounter].gameObject.SetActive(true);
                brickOnPathCounter++;
            }
            else if ((PlayerPrefs.GetInt("Environment") == 1) && (CrawlerInitailizeManege.flag == true))
            {
                BrickOnPathCity22[brickOnPathCounter].gameObject.SetActive(true);
                brickOnPathCounter++;
            }
        }

        else if (PlayerPrefs.GetInt("Level") == 3)
        {
            if (PlayerPrefs.GetInt("Environment") == 3)
            {
                BrickOnPath[brickOnPathCounter].gameObject.SetActive(true);
                brickOnPathCounter++;
            }
        }

    }

    /// <summary>
    /// brickHideCounter is shared and advances only here, so bricks are hidden in drop order.
    /// </summary>
    void BrickFromTopOff()
    {

            // Uses the same flag test as the drop in Update, so the hidden brick comes from the
            // set that fell.
            if (CrawlerInitailizeManege.flag == true)
            {
                BrickFallDown2[brickHideCounter].gameObject.SetActive(false);
            }
            else
            {
                BrickFallDown[brickHideCounter].gameObject.SetActive(false);
            }
            brickHideCounter++;
        
    }

    /// <summary>
    /// Sets a fixed prompt that no timer here clears.
    /// </summary>
    void textDisplayStart()
    {


        user.text = "Drive Train Path Crawler";
    }

    /// <summary>
    /// Drops the first brick on the next frame, with four more drops at 1.7, 2.4, 4.7 and 5.5 s and
    /// hides at 4.2, 6, 7.5, 9.3 and 10.5 s; the train starts at 4 s. Five drops exactly fill the
    /// counter limit of five.
    /// </summary>
    public void RailBlockDrop()
    {
        LadderBtn.gameObject.SetActive(false);

        BrickDropStatus = 1;

        Invoke("BrickFromTopOff", 4.2f);
        Invoke("BrickAgain1", 1.7f);
        Invoke("BrickFromTopOff", 6f);

        //Train Start
        Invoke("TrainStart", 4f);
        Invoke("BrickAgain1", 2.4f);
        Invoke("BrickFromTopOff", 7.5f);

        Invoke("BrickAgain1", 4.7f);
        Invoke("BrickFromTopOff", 9.3f);

        Invoke("BrickAgain1", 5.5f);
        Invoke("BrickFromTopOff", 10.5f);


    }

    void BrickAgain1()
    {
        BrickDropStatus = 1;
    }

    void TrainStart()
    {
        TrainMove.drive = 1;
    }

    /// <summary>
    /// Disables both buttons and runs the follow camera for 3 s; CameraFollowStopToMoveTrain then
    /// pauses it and starts TrainMove, Stopsssss resumes it 1.5 s later, and finalStop pauses it
    /// after another 1.5 s, 6 s in all.
    /// </summary>
    public void TrainConstructorMove()
    {
        print("FirstCheck");

        Train.interactable = false;
        Leader.interactable = false;

        CameraBrickFollow.gameObject.GetComponent<Animator>().enabled = true;
        Invoke("CameraFollowStopToMoveTrain", 3f);


    }

    void CameraFollowStopToMoveTrain()
    {
        print("SecondCheck");
        CameraBrickFollow.gameObject.GetComponent<Animator>().enabled = false;
        TrainMove.drive = 1;

        Invoke("Stopsssss", 1.5f);
    }

    void Stopsssss()
    {
        print("Third");
       
        CameraBrickFollow.gameObject.GetComponent<Animator>().enabled = true;
        Invoke("finalStop", 1.5f);
    }

    void finalStop()
    {


        // The ladder button comes back with its prompt only while brickFallCounter is at most 4;
        // after the fifth drop it stays disabled.
        if (brickFallCounter <= 4)
        {
            userLadderText = 1;

            Leader.interactable = true;
        }
        CameraBrickFollow.gameObject.GetComponent<Animator>().enabled = false;
    }
}
