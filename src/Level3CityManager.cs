/*
 * Runs the tow-truck stage. A collision in Level3CityStop sets TowCameraControl, which starts the
 * large tow camera and shows LadderControl 7 s later. Each HitCheck signal handles one hit for the
 * saved environment, using the plain, Desert or Snow arrays for environment 1, 2 or 4: it hides
 * that hit's objects, shows the matching train-constructor block, hides LadderControl and advances
 * i. cameraAgain then replays the camera, shows the next hit's targets after 4 s and ends the
 * level 7 s in once i reaches 2. The pointer handlers drive the rotation flag read by
 * LargeTowTruckRoate.
 */
using UnityEngine;
using UnityEngine.UI;
public class Level3CityManager : MonoBehaviour
{
    // Use this for initialization

    public static int TowCameraControl = 0;
    /// <summary>
    /// Set to 1 to register one hit; it is cleared only inside the environment 1, 2 and 4 branches.
    /// </summary>
    public static int HitCheck;
    public GameObject FirstCubeHit;

    //Tow City
    public GameObject[] StoppingDesertTowTruck;
    public GameObject[] StoppingSnowTowTruck;
    public GameObject[] TrainCOnstructorBlock;

    public GameObject[] DesertTrainConstBlock;
    public GameObject[] SnowTrainConstBlock;



    public GameObject[] TowTruckBlock;


    public GameObject[] CubeBlink;
    public GameObject[] DesertCubeBlink;
    public GameObject[] SnowCubeBlink;


    public GameObject[] LadderHit;
    public GameObject[] DesertLadderHit;
    public GameObject[] SnowLadderHit;


    public GameObject TowMainBlock;

    /// <summary>
    /// Number of hits handled, also used as the index into the per-environment arrays; Start resets
    /// it.
    /// </summary>
    int i;

    public GameObject TowLargeCamera;

    public GameObject LadderControl;
    public GameObject UserText;
    void Start()
    {
        i = 0;
        TowCameraControl = 0;
        HitCheck = 0;
    }

    // Update is called once per frame
    void Update()
    {


        if (TowCameraControl == 1)
        {
            TowLargeCamera.gameObject.SetActive(true);
            TowLargeCamera.gameObject.GetComponent<Animator>().enabled = true;

            // The camera Animator runs for 7 s, then StopLargeTowCame pauses it and shows
            // LadderControl.
            Invoke("StopLargeTowCame", 7f);

            TowCameraControl = 0;
        }

        if (HitCheck == 1)
        {
            if (PlayerPrefs.GetInt("Environment") == 1)
            {
                // The city has two hits, and only the first also hides FirstCubeHit. Example: at
                // i=0 it hides CubeBlink[0] and LadderHit[0] and shows TrainCOnstructorBlock[0],
                // then i becomes 1.
                if (i == 0)
                {
                    FirstCubeHit.gameObject.SetActive(false);

                    CubeBlink[i].gameObject.SetActive(false);
                    LadderHit[i].gameObject.SetActive(false);
                    TowMainBlock.gameObject.SetActive(false);
                    TrainCOnstructorBlock[i].gameObject.SetActive(true);
                    TowTruckBlock[i].gameObject.SetActive(false);

                }

                if (i == 1)
                {
                    CubeBlink[i].gameObject.SetActive(false);
                    LadderHit[i].gameObject.SetActive(false);
                    TowMainBlock.gameObject.SetActive(false);
                    TrainCOnstructorBlock[i].gameObject.SetActive(true);
                    TowTruckBlock[i].gameObject.SetActive(false);
                }

                // The ladder controls stay hidden while the camera replays.
                LadderControl.gameObject.SetActive(false);

                Invoke("cameraAgain", 1f);



                i = i + 1;
                HitCheck = 0;
            }

            else if (PlayerPrefs.GetInt("Environment") == 2)

            {

                // Desert hits 0 to 2 also hide a stopping tow truck, blink and ladder target; hit
                // 3 only swaps the blocks.
                if (i < 3)
                {
                    StoppingDesertTowTruck[i].gameObject.SetActive(false);

                    DesertCubeBlink[i].gameObject.SetActive(false);
                    DesertLadderHit[i].gameObject.SetActive(false);
                    TowMainBlock.gameObject.SetActive(false);
                    DesertTrainConstBlock[i].gameObject.SetActive(true);
                    TowTruckBlock[i].gameObject.SetActive(false);
                }
                if (i == 3)
                {
                    TowMainBlock.gameObject.SetActive(false);
                    DesertTrainConstBlock[i].gameObject.SetActive(true);
                    TowTruckBlock[i].gameObject.SetActive(false);

                }

                LadderControl.gameObject.SetActive(false);
                Invoke("cameraAgain", 1f);
                i = i + 1;
                HitCheck = 0;


            }

            else if (PlayerPrefs.GetInt("Environment") == 4)

            {

                // Snow follows the desert pattern with the Snow arrays.
                if (i < 3)
                {
                    StoppingSnowTowTruck[i].gameObject.SetActive(false);

                    SnowCubeBlink[i].gameObject.SetActive(false);
                    SnowLadderHit[i].gameObject.SetActive(false);
                    TowMainBlock.gameObject.SetActive(false);
                    SnowTrainConstBlock[i].gameObject.SetActive(true);
                    TowTruckBlock[i].gameObject.SetActive(false);
                }
                if (i == 3)
                {
                    TowMainBlock.gameObject.SetActive(false);
                    SnowTrainConstBlock[i].gameObject.SetActive(true);
                    TowTruckBlock[i].gameObject.SetActive(false);

                }

                LadderControl.gameObject.SetActive(false);
                Invoke("cameraAgain", 1f);
                i = i + 1;
                HitCheck = 0;


            }
        }
    }

    /// <summary>
    /// ControlStop at 4 s and CamerFullStop at 7 s both read i after Update has advanced it.
    /// </summary>
    void cameraAgain()
    {
        TowLargeCamera.gameObject.GetComponent<Animator>().enabled = true;
        Invoke("ControlStop", 4f);
        Invoke("CamerFullStop", 7f);
    }

    void StopLargeTowCame()
    {
        LadderControl.gameObject.SetActive(true);
        TowLargeCamera.gameObject.GetComponent<Animator>().enabled = false;

    }

    void ControlStop()
    {
        // Stops the cylinder and shows targets for the next hit: in the city only when i is 1, in
        // desert and snow while i is below 2; so after two hits no new target appears.
        LargeTowTruckRoate.RotateCylinder = 0;
        if ((PlayerPrefs.GetInt("Environment") == 1) && (i == 1))
        {
            CubeBlink[i].gameObject.SetActive(true);
            LadderHit[i].gameObject.SetActive(true);
            TowMainBlock.gameObject.SetActive(true);
        }



        if ((PlayerPrefs.GetInt("Environment") == 2) && (i < 2))
        {
            DesertCubeBlink[i].gameObject.SetActive(true);
            DesertLadderHit[i].gameObject.SetActive(true);
            TowMainBlock.gameObject.SetActive(true);
        }

        if ((PlayerPrefs.GetInt("Environment") == 4) && (i < 2))
        {
            SnowCubeBlink[i].gameObject.SetActive(true);
            SnowLadderHit[i].gameObject.SetActive(true);
            TowMainBlock.gameObject.SetActive(true);
        }

    }

    void CamerFullStop()
    {


        TowLargeCamera.gameObject.GetComponent<Animator>().enabled = false;

        // After the second hit, the city completes at once, while desert and snow show UserText
        // for 2 s first; desert on level 1 also stores Level9 as 1.
        if ((PlayerPrefs.GetInt("Environment") == 1) && (i == 2))
        {
            GameManager.LevelCompleteStatus = 1;
        }
        if ((PlayerPrefs.GetInt("Environment") == 2) && (i == 2) )
        {
            UserText.gameObject.SetActive(true);
            if (PlayerPrefs.GetInt("Level") == 1)
            {
                PlayerPrefs.SetInt("Level9", 1);
            }
            Invoke("GameOver",2f);
        }
        if ((PlayerPrefs.GetInt("Environment") == 4) && (i == 2))
        {
            UserText.gameObject.SetActive(true);
            Invoke("GameOver", 2f);
        }

        
    }

    /// <summary>
    /// Hold-to-rotate: pressing sets the flag that LargeTowTruckRoate polls, and releasing clears
    /// it.
    /// </summary>
    public void OnPointerDown()
    {
        LargeTowTruckRoate.RotateCylinder = 1;
    }

    public void OnPointerUp()
    {
        LargeTowTruckRoate.RotateCylinder = 0;
    }

    void GameOver()
    {
        // Runs 2 s after CamerFullStop, hiding the message it showed before marking the level
        // complete.
        UserText.gameObject.SetActive(false);
        GameManager.LevelCompleteStatus = 1;
    }
}
