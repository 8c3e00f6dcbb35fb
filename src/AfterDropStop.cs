/*
 * Once something tagged Pickup collides with this object, shared Level3BlockManage and MoveCrawler
 * flags are set and a timed camera sequence starts. After 0.7 s the start camera is swapped for
 * the drop camera. After another 10 s the brick-follow camera takes over and TrainLadderContStatus
 * becomes 1.
 */
using UnityEngine;


public class AfterDropStop : MonoBehaviour
{
	public GameObject player;
    public GameObject CameraWhoDrop;
    public GameObject startCamera;
    public GameObject BrickFollowCamera;
	// Use this for initialization
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnCollisionEnter(Collision collision)
	{
		// The tag must match exactly; any other collision is ignored.
		if(collision.gameObject.tag == "Pickup")
		{
           Level3BlockManage.crawlerControlStatus=5;
         MoveCrawler.isBackPressed=false;
         MoveCrawler.driveState=2;
         MoveCrawler.hitstatusChange=false;
         Invoke("CameraAfterDrop", 0.7f);
        player = GameObject.FindGameObjectWithTag("Pickup");
         player.transform.Translate(0,0, Time.deltaTime *0);
		}


	}

    void CameraAfterDrop()
    {
        startCamera.gameObject.SetActive(false);
        CameraWhoDrop.gameObject.SetActive(true);
        Invoke("CameraRoundStop", 10f);
    }
    void CameraRoundStop()
    {
        Level3BlockManage.TrainLadderContStatus=1;
        CameraWhoDrop.gameObject.SetActive(false);
        BrickFollowCamera.gameObject.SetActive(true);
    }
}
