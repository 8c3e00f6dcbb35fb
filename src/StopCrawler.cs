/*
 * Stops the crawler when a Pickup-tagged object hits this collider. It does this by writing static
 * state in Level3BlockManage, MoveCrawler and PlayUI, then shows the drop-ladder button.
 * BlockDropStatus then switches to the drop camera and schedules two timed steps. BrickFall runs
 * after 1.6 seconds and swaps the inner brick block for a sample block. CameraOff runs after 4
 * seconds, restores the start camera and moves crawlerControlStatus from 3 to 4. The bricks
 * therefore change while the drop camera is still showing.
 */
using UnityEngine;

public class StopCrawler : MonoBehaviour {
	public GameObject player;
	public GameObject InnerBrickBlock;
	public GameObject SampleBrickBlock;
	public GameObject SampleBrickBlock2;
	public GameObject[] SpleBrckBlockss;
	public GameObject CameraWhoDrop;
	public GameObject StartCamera;
	public GameObject DropLadderBtn;
	public GameObject AfterFirstPoint;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter(Collision collision)
	{	
		if (collision.gameObject.tag == "Pickup")
		{
			Level3BlockManage.crawlerControlStatus = 3;
			DropLadderBtn.gameObject.SetActive(true);
			MoveCrawler.isRacePressed = false;
			MoveCrawler.driveState = 2;
			PlayUI.CrawlerForwardAnim=0;
			PlayUI.CrawlerBackAnim=1;
			MoveCrawler.hitstatusChange=true;
			player = GameObject.FindGameObjectWithTag ("Pickup");
			
			player.transform.Translate (0, 0, Time.deltaTime * 0); 
		
			
		}
		
	}
	public void BlockDropStatus()
	{
		
		InnerBlockPick.innerBlockDrop2=1;
		DropLadderBtn.gameObject.SetActive(false);
		CameraWhoDrop.gameObject.SetActive(true);
		StartCamera.gameObject.SetActive(false);
		Invoke ("BrickFall",1.6f);
		Invoke("CameraOff",4f);
		
	}
	void BrickFall()
	{
		InnerBrickBlock.gameObject.SetActive(false);
		
		// CrawlerInitailizeManege.flag selects which of the two sample brick blocks appears.
		if(CrawlerInitailizeManege.flag==true)
		{
			
			SampleBrickBlock2.gameObject.SetActive(true);
		}
		
		else
		{
			
			
			SampleBrickBlock.gameObject.SetActive(true);
		}
		AfterFirstPoint.gameObject.SetActive(true);
	}
	void CameraOff()
	{
		
		Level3BlockManage.crawlerControlStatus=4;
		CameraWhoDrop.gameObject.SetActive(false);
		StartCamera.gameObject.SetActive(true);
	}
	
}
