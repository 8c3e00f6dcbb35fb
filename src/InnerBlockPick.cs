/*
 * Runs timed pick and drop sequences on this object's Animation, started when other scripts set
 * innerBlockPickON or innerBlockDrop2; Update clears each flag after handling it, so one signal
 * starts one sequence. The pick chain plays PickTheBrick, pauses it after 2 s while setting
 * Level3BlockManage.BlockStatus, resumes it 3 s later, stops it 1 s after that, and sets
 * StropCrawlerforPick.ColliderOff 6 s after resuming. The drop chain waits 0.5 s, plays Drop,
 * pauses it 1 s in for 1.1 s, then stops it 1 s after resuming.
 */
using UnityEngine;
using UnityEngine.UI;
public class InnerBlockPick : MonoBehaviour
{
    public static int innerBlockDrop2;
    public static int notToPlay;

    public static int innerBlockPickON = 0;
    // Use this for initialization
    void Start()
    {
        notToPlay = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (innerBlockPickON == 1)
        {
            InnerBlockON();
            innerBlockPickON = 0;
        }


        if (innerBlockDrop2 == 1)
        {
            print("2222222");
            // Only Start resets notToPlay, so it stays 1 after the first drop.
            notToPlay = 1;
            Invoke("InnerBlockDropON", 0.5f);
            innerBlockDrop2 = 0;
        }
    }

    void InnerBlockON()
    {
        if (CrawlerInitailizeManege.flag == true)
        {
            GetComponent<Animation>().enabled = true;
            // Stop rewinds the clip, so with the flag true the pick always plays from its start.
            GetComponent<Animation>().Stop();
            GetComponent<Animation>().Play("PickTheBrick");
            Invoke("BlockStop", 2);
        }

        else
        {
            GetComponent<Animation>().Play("PickTheBrick");
            Invoke("BlockStop", 2);
        }
    }

    void BlockStop()
    {
        Level3BlockManage.BlockStatus = 1;
        GetComponent<Animation>().enabled = false;

        Invoke("BlockRestart", 3);
    }


    void BlockRestart()
    {
        GetComponent<Animation>().enabled = true;
        GetComponent<Animation>().Play("PickTheBrick");

        Invoke("CameraFinalStop", 1);
        Invoke("WHenCameraFinish", 6);
    }

    void WHenCameraFinish()
    {
        StropCrawlerforPick.ColliderOff = 1;
    }

    void CameraFinalStop()
    {
        GetComponent<Animation>().Stop("PickTheBrick");
        GetComponent<Animation>().enabled = false;
    }

    void Camera2FinalStop()
    {
        GetComponent<Animation>().Stop("Drop");
        GetComponent<Animation>().enabled = false;
    }

    void InnerBlockDropON()
    {
        GetComponent<Animation>().enabled = true;
        GetComponent<Animation>().Play("Drop");

        Invoke("BlockShortStop", 1);
    }

    void BlockShortStop()
    {
        GetComponent<Animation>().enabled = false;

        Invoke("BlockShortStopRestart", 1.1f);
    }

    void BlockShortStopRestart()
    {
        GetComponent<Animation>().enabled = true;
        GetComponent<Animation>().Play("Drop");


     
            Invoke("Camera2FinalStop", 1);
    }
}
