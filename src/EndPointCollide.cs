/*
 * Detects the player reaching an end point and acts on the saved Level and Environment values: it
 * signals that level's manager, saves progress keys and schedules a completion sequence. Each
 * completion method switches on a finish camera and, 7 seconds later, sets
 * GameManager.LevelCompleteStatus, which GameManager turns into the complete panel. Two stages
 * share this trigger. In the level 1 city, the static flag, set by RolerLevelStart or Collide2,
 * marks the roller stage; in the level 4 city, CrawlerInitailizeManege.flag separates the crawler
 * reset from completion.
 */
using UnityEngine;

public class EndPointCollide : MonoBehaviour {
/// <summary>
/// Static, so Start resets it; otherwise it would keep its value from an earlier scene load.
/// </summary>
public 	static 	bool flag=false;
	public GameObject levelCompleteCamera;
	public GameObject levelCompleteCamera2;
	public GameObject levelCompleteCamera3;
	public GameObject[] greenArrow;
	public static bool cityLvl4Contr;
	// Use this for initialization
	void Start () {
		cityLvl4Contr = false;
		flag=false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player") 
		{
			if (PlayerPrefs.GetInt("Level")==1) 
			{
			// Within one touch the flag==false branch can't also trigger the flag==true branch,
			// because flag only changes 8 seconds later in RolerLevelStart (1 s delay plus 7 s).
			if(PlayerPrefs.GetInt("Environment")==1 &&(flag==false))
			 {			
				Level1City.collide=1;
				Invoke("LevelCompleteCity1", 1f);
			 }
				if(PlayerPrefs.GetInt("Environment")==4 &&(flag==false))
				{			
					Level1Snow.collide=1;
					Invoke("LevelCompleteCity1", 1f);
				}
						  if(PlayerPrefs.GetInt("Environment")==1 &&(flag==true))
							 {
					                flag=false;
									TimeControl.StopLevelTime=0;
									PlayerPrefs.SetInt("Level4",1);
									Level2RollerWork.collide=1;
									Invoke("LevelCompleteCity1Roller", 1f);
							 }

				// The snow roller stage is keyed on PlayUI.rollerSnowactive and clears it, so it
				// completes once.
				if(PlayerPrefs.GetInt("Environment")==4 &&(PlayUI.rollerSnowactive==1))
				{
					flag=false;
					PlayUI.rollerSnowactive=0;
					Level1SnowRoller.collide=1;
					PlayerPrefs.SetInt("Level12",1);
					Invoke("LevelCompleteSnow1Roller", 1f);
				}
                     if(PlayerPrefs.GetInt("Environment")==3)
                     {  
					 	TimeControl.StopLevelTime=0;
						PlayerPrefs.SetInt("Level1",1);
						GeberatePoint.collide = 1;
						Invoke("LevelComplete", 1f);
                     }
            }

			// Environments 1, 2 and 4 share one path that stops the train and saves no key here;
			// GameManager saves it when LevelCompleteStatus is handled.
			if (PlayerPrefs.GetInt("Level")==2) 
			{
				if(PlayerPrefs.GetInt("Environment")==1 )
				{
					TimeControl.StopLevelTime=0;
					Level3BlockManage.TrainLadderContStatus = 2;
					TrainMove.drive=0;
					Invoke("LevelComplete3", 2f);
				}

				if(PlayerPrefs.GetInt("Environment")==2 )
				{
					TimeControl.StopLevelTime=0;
					Level3BlockManage.TrainLadderContStatus = 2;
					TrainMove.drive=0;
					Invoke("LevelComplete3", 2f);
				}

				if(PlayerPrefs.GetInt("Environment")==3 )
				{
					TimeControl.StopLevelTime=0;
					PlayerPrefs.SetInt("Level2",1);
                    Lvl2ManageForestAgain.collide = 1;
                    Invoke("LevelComplete2", 1f);
				}

				if(PlayerPrefs.GetInt("Environment")==4 )
				{
					TimeControl.StopLevelTime=0;
					Level3BlockManage.TrainLadderContStatus = 2;
					TrainMove.drive=0;
					Invoke("LevelComplete3", 2f);
				}
			}

			if (PlayerPrefs.GetInt("Level")==3) 
			{
				if(PlayerPrefs.GetInt("Environment")==3 )
				{
					TimeControl.StopLevelTime=0;
					Level3BlockManage.TrainLadderContStatus = 2;
					TrainMove.drive=0;
					PlayerPrefs.SetInt("Level3",1);
					Invoke("LevelComplete3", 2f);
				}
				
				if(PlayerPrefs.GetInt("Environment")==1 )
				{
					TimeControl.StopLevelTime=0;
					print ("Level3ECity");
					Level3BlockManage.TrainLadderContStatus = 2;
					TrainMove.drive=0;
					PlayerPrefs.SetInt("Level6",1);
					Invoke("LevelComplete3", 2f);
				}
			}

				if (PlayerPrefs.GetInt("Level")==4 && (PlayerPrefs.GetInt("Environment")==1)) 
				{
					// On the first touch, CrawlerInitailizeManege resets the crawler and sets up
					// the second stop on its next frame. Its StopingPosition2New sets
					// CrawlerInitailizeManege.flag, so the next touch takes the else branch and
					// completes level 4.
					if ((CrawlerInitailizeManege.flag == false)) {
						InnerBlockPick.notToPlay = 0;
						CrawlerInitailizeManege.crwlPos = 1;
						CrawlerInitailizeManege.StopingPosition2 = 1;
						Level3BlockManage.startCameraActive = 1;
						CameraLevel3On.Level3Play = 1;
						Level3BlockManage.TrainLadderContStatus = 2;
						TrainMove.drive=0;
                        cityLvl4Contr = true;
                    } else {
					TimeControl.StopLevelTime=0;
					PlayerPrefs.SetInt("Level7",1);
					Level3BlockManage.TrainLadderContStatus = 2;
					TrainMove.drive=0;
					Invoke("LevelComplete3", 2f);
					}
				}	
		}
	}
	public void LevelComplete()
	{
		CubeOff.cubeOffValue=1;
		PlayerPrefs.SetString("LevelTwoUnlock","T");
		levelCompleteCamera.gameObject.SetActive(true);
		Invoke("LevelCompleteStatus", 7);
	}

	public void LevelComplete2()
	{
		CubeOff.cubeOffValue=1;
		levelCompleteCamera2.gameObject.SetActive(true);
		Invoke("LevelCompleteStatus", 7);
	}

	/// <summary>
	/// Runs 2 seconds after the touch, so the status is set about 9 seconds after it.
	/// </summary>
	public void LevelComplete3()
	{
			levelCompleteCamera3.gameObject.SetActive(true);
		Invoke("LevelCompleteStatus", 7);
	}

	public void LevelCompleteCity1()
	{
		print("LC1");
		CubeOff.cubeOffValue=1;
		levelCompleteCamera.gameObject.SetActive(true);
		Invoke ("RolerLevelStart", 7f);
	}

	public void LevelCompleteCity1Roller()
	{
		CubeOff.cubeOffValue=1;
		levelCompleteCamera2.gameObject.SetActive(true);
		Invoke("LevelCompleteStatus", 7);
	}

	public void LevelCompleteSnow1Roller()
	{
		CubeOff.cubeOffValue=1;
		levelCompleteCamera2.gameObject.SetActive(true);
		Invoke("LevelCompleteStatus", 7);
	}

	 public void LevelCompleteStatus()
	{
		GameManager.LevelCompleteStatus=1;
	}

	/// <summary>
	/// Ends the first level 1 city stage without a panel. It hides the finish camera, sets flag so
	/// the next touch runs the roller completion, and signals PlayUI to start the roller.
	/// </summary>
	void RolerLevelStart()
	{
		print ("LC2");
		flag = true;
		levelCompleteCamera.gameObject.SetActive(false);
		PlayUI.rollerON=1;
		print ("FlagsssNowTrue: : " + flag);
	}
}
