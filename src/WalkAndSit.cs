/*
 * Walks this character toward the object named Seat at 1 unit per second, facing it as it goes. On
 * touching a Seat-tagged trigger, the character sits and stays there.
 */
using UnityEngine;

public class WalkAndSit : MonoBehaviour {

	Transform target;
	bool Moving = true;
	float speed = 1.0f;

	// Use this for initialization
	void Start () {
		// Find needs an active object named Seat at startup; without one, reading transform
		// throws.
		target = GameObject.Find("Seat").transform;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Moving)
		{

			this.transform.LookAt (target);
			float step = speed * Time.deltaTime;

		transform.position = Vector3.MoveTowards(transform.position, target.position, step);
		}


	}

	void OnTriggerEnter(Collider Other)
	{

	

		if(Other.gameObject.CompareTag("Seat"))
		{

			Moving = false;
			GetComponent<Animator>().SetBool("Sit", true);

			// Made kinematic so physics cannot pull the character off the seat once it is snapped
			// and parented there.
			GetComponent<Rigidbody>().isKinematic = true;
			
			this.transform.position = Other.gameObject.transform.position;
			this.transform.rotation = Other.gameObject.transform.rotation;
			this.transform.parent = Other.gameObject.transform;
			// Both colliders are disabled so the seat trigger cannot fire again.
			GetComponent<CapsuleCollider>().enabled = false;
			Other.GetComponent<BoxCollider>().enabled = false;

		}
	}
}
