/*
 * Plays this object's Animator for 6 s each time other code sets Level3Play to 1. After that it
 * sets the crawler and level-timer status flags. Start resets both static flags to 0.
 */
using UnityEngine;

public class CameraLevel3On : MonoBehaviour {
    public static int Level3Play = 0;
    public static int Level3Play2;
    // Use this for initialization
    void Start () {
        Level3Play=0;
        Level3Play2=0;
    }
	
	// Update is called once per frame
	void Update () {
        if(Level3Play==1)
        {
            GetComponent<Animator>().enabled=true;
            // Clearing the flag stops the next frame from restarting the sequence.
            Level3Play=0;
            Invoke("PlayOff", 6f);
        }
	}
    void PlayOff()
    {
      Level3BlockManage.crawlerControlStatus=1;
      TimeControl.StopLevelTime=1;
      GetComponent<Animator>().enabled=false;
    }
    void PlayON()
    {
      GetComponent<Animator>().enabled=true;
    }
}
