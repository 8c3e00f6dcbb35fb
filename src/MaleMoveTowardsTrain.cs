/*
 * Walks this object toward the scene object named Wp2 at 1 unit per second while facing it.
 * Vector3.MoveTowards never overshoots, so the equality check matches on arrival and the object
 * destroys itself.
 */
using UnityEngine;

public class MaleMoveTowardsTrain : MonoBehaviour {
	
	private Transform target ;
	private bool EntersInTrain = false;

	private float speed = 1f;
	
	// Use this for initialization
	void Start () {
		
		target  = GameObject.Find ("Wp2").transform;
	
	}
	
	// Update is called once per frame
	void Update () {
		if (EntersInTrain == false) {
						transform.LookAt (target);
			
						float step = speed * Time.deltaTime;
						transform.position = Vector3.MoveTowards (transform.position, target.position, step);
						if (transform.position == target.position) {
				
								Destroy (gameObject);
			
						}

						Debug.Log ("update");
				}
	}
}
