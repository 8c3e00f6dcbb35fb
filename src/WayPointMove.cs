/*
 * Walks a CharacterController through the waypoint array in order. It pauses pauseDuration seconds
 * at each one, and wraps back to the first when loop is true. Reaching a Seat-tagged trigger ends
 * the walk for good. The character sits and the scene door closes. The driving buttons and cockpit
 * camera turn on, and both the seat object and this component are destroyed.
 */
using UnityEngine;

public class WayPointMove : MonoBehaviour {

	public Transform[] waypoint;
	public float pauseDuration;
	private float curTime;
	public float patrolSpeed=3f;
	public bool loop=true;
	public float dampingLook=6f;
	bool Moving = true;
	int currentWaypoint;
	 CharacterController character;
	public GameObject RaceBrakeButtons;
	public GameObject ChangeCamBtn;

	// Use this for initialization
	void Start () {
		character = GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Moving)
		{

		// With loop off, the index stays past the end and the character stands still.
		if(currentWaypoint < waypoint.Length)
		{
			patrol ();
		

		}
		else if(loop)
		{
		  currentWaypoint=0;
		}
		}
	}
	void patrol()
	{
		Vector3 target = waypoint[currentWaypoint].position;
		// Height is flattened so only horizontal distance counts toward arrival.
		target.y=transform.position.y;

		Vector3 moveDirection = target-transform.position;
		if(moveDirection.magnitude<0.5f)
		{
			// A curTime of 0 means no pause has begun. Arriving at time 10 with pauseDuration 2
			// moves on at time 12 or later.
			if(curTime==0)
			{

				curTime=Time.time;
			}

			if (Time.time - curTime >= pauseDuration)
			{
			currentWaypoint ++;

			curTime=0;
				}
		}
		else
		{
			
			Quaternion rotation = Quaternion.LookRotation(target-transform.position);

			transform.rotation = Quaternion.Slerp (transform.rotation,rotation,Time.deltaTime*dampingLook);

			// CharacterController.Move applies no gravity, so the height only changes through
			// collisions.
			character.Move(moveDirection.normalized * patrolSpeed * Time.deltaTime);
		}

	}
	void OnTriggerEnter(Collider Other)
	{
		
		
		
		if(Other.gameObject.CompareTag("Seat"))
		{
			
			Moving = false;
			GetComponent<Animator>().SetBool("Sit", true);
			GetComponent<Animator>().SetBool("Walk", false);
			this.transform.position = Other.gameObject.transform.position;
			this.transform.rotation = Other.gameObject.transform.rotation;

			// Objects named AnimatedDoor and CockpitCam must exist, or Find returns null and these
			// calls throw.
			GameObject.Find("AnimatedDoor").gameObject.GetComponent<Animator>().SetBool("DoorClose", true);

			RaceBrakeButtons.SetActive(true);
			GameObject.Find("CockpitCam").gameObject.GetComponent<Camera>().enabled = true;
			ChangeCamBtn.SetActive(true);
		
			Destroy(Other.gameObject);
			// Only this component is removed; the character object stays in the scene.
			Destroy(this);
			
		}
	}
}
