using UnityEngine;

public class StopCrawlerEnd : MonoBehaviour {
	public GameObject player;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// At the end stop, only the back flag clears, and hitstatusChange is set false, unlike the
	/// front stop.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{	
		
		if (collision.gameObject.tag == "Pickup")
		{
			MoveCrawler.isBackPressed = false;
			MoveCrawler.driveState=2;
			MoveCrawler.hitstatusChange=false;
			player = GameObject.FindGameObjectWithTag ("Pickup");
			
			player.transform.Translate (0, 0, Time.deltaTime * 0); 
			
			
		}
		
	}
}
