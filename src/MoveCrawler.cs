using UnityEngine;

public class MoveCrawler : MonoBehaviour {
public GameObject player;
public static bool isRacePressed = false;
public static bool isBackPressed = false;
private Vector3 direction = new Vector3(-1f,0f,0f);
public float moveSpeed = 5f;
private Vector3 auxPosition;
public static bool hitcheck= false;
public static bool hitstatusChange;
private Vector3 finishTransformPosition;
public static int driveState;

	// Use this for initialization
	void Start () {
	hitcheck=false;
		hitstatusChange=false;
	player=GameObject.FindGameObjectWithTag("Pickup");
	auxPosition=player.transform.position;
	}


// Update is called once per frame
	void Update () {
	
		// driveState is read in FixedUpdate: 1 means forward at 10 units/s, 3 means reverse at 4
		// units/s, and 0 means stopped.
		if (isRacePressed == true) 
		{
			print ("MoveForward");
			if(hitstatusChange==false){
				driveState=1;
			}
	    }		
			
			else if(isRacePressed == false){
			if(isBackPressed==true){
				driveState=3;
			}
			else
			{
				driveState=0;	
			}
			}
		else if(driveState==2){
			isRacePressed = false;
			
			driveState=0;
		}
	else if(hitstatusChange == true)
			{
			hitcheck=true;
			}
			else if(isBackPressed==true)
			{
				print ("Ifff");
				driveState=3;
			}
			
			else if(isBackPressed==false)
			{
				driveState=0;
			}

	}
	void FixedUpdate()
	{
		// hitcheck blocks forward motion only. Reverse still runs while it is true.
		if (driveState == 1 && hitcheck == false) {
						player.transform.Translate (0, 0, Time.deltaTime * 10);
				} else if (driveState == 3) {
						print ("3333333");
						player.transform.Translate (0, 0, Time.deltaTime * -4);
				} else {
						print ("1111");
						player.transform.Translate (0, 0, Time.deltaTime * 0);
		}

	}

	public void onPointerDownRaceButton()
	{
		isRacePressed = true;
	}
	public void onPointerUpRaceButton()
	{
		 // Releasing the race button switches the vehicle into reverse through driveState = 3.
		 isRacePressed = false;
		 isBackPressed = true;
	}
}
