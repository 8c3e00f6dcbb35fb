/*
 * Walks this object toward the scene object named Wp1 at 1 unit per second, facing it each frame.
 * MoveTowards never overshoots, so the position reaches the target exactly and the object is then
 * destroyed.
 */
using UnityEngine;

public class FemaleMoveTowardsTrain : MonoBehaviour {
	
	private Transform target;
	private bool EntersInTrain;
	private float speed = 1.0f;
	
	// Use this for initialization
	void Start () {
		target = GameObject.Find ("Wp1").transform;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!EntersInTrain)
		{
			transform.LookAt (target);
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards (transform.position, target.position, step);
			
			if (transform.position == target.position) {
				Destroy (this.gameObject);
			}
			Debug.Log ("update");
		}
	}
}
