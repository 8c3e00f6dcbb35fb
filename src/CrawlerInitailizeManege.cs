/*
 * Repositions the crawler and prepares the second stop when other scripts raise the static
 * requests crwlPos and StopingPosition2; EndPointCollide raises both on the first level 4 city
 * touch. Update handles each request once and clears it. StopingPosition2New sets flag, so
 * EndPointCollide treats the next touch as completion.
 */
using UnityEngine;

public class CrawlerInitailizeManege : MonoBehaviour {

	public GameObject CrawlerInistializePos;
	public GameObject Crawler;
	public GameObject BlockBlink2;
	public GameObject FirststopDrop;
	public GameObject BlockStopPosNew1;
	public GameObject Block2Stop;
	public static bool flag;
	public static   int       StopingPosition2;
	public static int crwlPos=0;

	
		// Use this for initialization
	void Start () {
		crwlPos=0;
		flag = false;
	}
	
	// Update is called once per frame
	void Update () {
	if (crwlPos==1) 
		{
			CrawlerPos ();
			crwlPos=0;

		}

	if (StopingPosition2 == 1) {
			StopingPosition2New();
			StopingPosition2 = 0;
		}
}


	void CrawlerPos()
	{
		InnerBlockPick.notToPlay = 0;
		Crawler.transform.position = CrawlerInistializePos.transform.position;
		Crawler.transform.rotation = CrawlerInistializePos.transform.rotation;
		FirststopDrop.gameObject.SetActive(false);
	}

	void StopingPosition2New()
{
		print("qwqwqssssqsqqqsqs");
		flag=true;
		Level3BlockManage.brickFallCounter = 0;
		Level3BlockManage.brickOnPathCounter = 0;
		Level3BlockManage.brickHideCounter = 0;
	// onafter1sec runs 4 seconds after this call, setting the crawler control status and starting
	// the forward animation.
	Invoke("onafter1sec", 4);
		EndPointCollide.cityLvl4Contr=true;
		BlockBlink2.gameObject.SetActive(true);
		Block2Stop.transform.position = BlockStopPosNew1.transform.position;
		Block2Stop.gameObject.GetComponent<BoxCollider>().enabled = true;
	
}

void onafter1sec()
{
	Level3BlockManage.crawlerControlStatus = 72;
	PlayUI.CrawlerForwardAnim = 1;
}

}
