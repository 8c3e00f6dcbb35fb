/*
 * Stops the crawler at the pick-up point when a Pickup-tagged object collides. It sets
 * crawlerControlStatus to 2 and schedules follow-up steps. At 1 second the cube texture is turned
 * off. At 2 seconds the view switches to the second camera, and the load-bricks button appears 1.3
 * seconds later, 3.3 seconds after the hit. Other scripts set the static ColliderOff to 1 to hand
 * control back to the first camera.
 */
using UnityEngine;

public class StropCrawlerforPick : MonoBehaviour {
	public GameObject player;
	public GameObject crawlerControl;
	public GameObject FirstCamera;
	public GameObject SecondCamera;
	public GameObject LoadBriksBtn;
	
	public static int ColliderOff=0; 
	// Use this for initialization
	void Start () {
		ColliderOff = 0;
	}
	
	// Update is called once per frame
	void Update () {

		// Polled every frame and reset to 0 right away, so the collider is disabled and the camera
		// restored only once per request.
		if (ColliderOff == 1) 
		{
			GetComponent<BoxCollider>().enabled = false;
			OnlyFirstCamera ();
			ColliderOff=0;
		}

	}
	void OnCollisionEnter(Collision collision)
	{	
		if (collision.gameObject.tag == "Pickup")
		{
			print("aaa");
			Level3BlockManage.crawlerControlStatus=2;
			Invoke("cubeColorOffToPick",1f);
			
			Invoke ("SecondCameraON", 2f);
			MoveCrawler.isRacePressed = false;
			MoveCrawler.driveState = 2;
			// In environment 2 the collider is disabled on the first hit, so it cannot trigger
			// again.
			if(PlayerPrefs.GetInt("Environment")==2)
			{
				GetComponent<BoxCollider>().enabled = false;
			}
			MoveCrawler.hitstatusChange=true;
			player = GameObject.FindGameObjectWithTag ("Pickup");
			
			player.transform.Translate (0, 0, Time.deltaTime * 0); 
			
			
		}
		
	}
	void cubeColorOffToPick()
	{
		CubeColoroff.cubeTextureOff=1;

	}
	void SecondCameraON()
	{
		Invoke("LoadLeader",1.3f);
		FirstCamera.gameObject.SetActive(false);
		SecondCamera.gameObject.SetActive(true);
		if(CrawlerInitailizeManege.flag==true)
		{
			print("Trueeeeeee");
			// With the flag set, this makes SecondCameraAnimation replay its animation on its next
			// Update.
			SecondCameraAnimation.Part2Start=1;
		}
		
	}
	
	void OnlyFirstCamera()
	{
		Level3BlockManage.user5Text=1;
		crawlerControl.gameObject.SetActive(true);
		
		SecondCamera.gameObject.SetActive(false);
		
		FirstCamera.gameObject.SetActive(true);
	}
	void LoadLeader()
	{
		LoadBriksBtn.gameObject.SetActive (true);
	}
}
