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
public static int a;

	// Use this for initialization
	void Start () {
	hitcheck=false;
		hitstatusChange=false;
	player=GameObject.FindGameObjectWithTag("Pickup");
	auxPosition=player.transform.position;
	}


// Update is called once per frame
	void Update () {
	
		// a is the drive state read in FixedUpdate: 1 means forward at 10 units/s, 3 means reverse
		// at 4 units/s, and 0 means stopped.
		if (isRacePressed == true) 
		{
			print ("MoveForward");
			if(hitstatusChange==false){
				a=1;
			}
	    }		
			
			else if(isRacePressed == false){
			if(isBackPressed==true){
				a=3;
			}
			else
			{
				a=0;	
			}
			}
		else if(a==2){
			isRacePressed = false;
			
			a=0;
		}
	else if(hitstatusChange == true)
			{
			hitcheck=true;
			}
			else if(isBackPressed==true)
			{
				print ("Ifff");
				a=3;
			}
			
			else if(isBackPressed==false)
			{
				a=0;
			}

	}
	void FixedUpdate()
	{
		// hitcheck blocks forward motion only. Reverse still runs while it is true.
		if (a == 1 && hitcheck == false) {
						float leftRight = Input.GetAxis ("Horizontal");
						Vector3 v = transform.position + Vector3.right * moveSpeed * Time.deltaTime;

						player.transform.Translate (0, 0, Time.deltaTime * 10);
				} else if (a == 3) {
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
		 // Releasing the race button switches the vehicle into reverse through a = 3.
		 isRacePressed = false;
		 isBackPressed = true;
	}
}
