/*
 * Moves the train each physics step according to the static drive value. At 0 it stops the wheel
 * and tyre spinners. At 1 it spins them and moves left at 0.8 units per second. At 3 it moves at 3
 * units per second without touching the wheel flags. Other values do nothing.
 */
using UnityEngine;

public class TrainMove : MonoBehaviour {
	
	// Use this for initialization
	public static int drive=0;
	bool once;
	
	void Start () {
		once=false;
		drive = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void FixedUpdate()
	{
		if(drive==0)
		{
			transform.Translate(0,0,0);
			Stopp();
		}
		if(drive==1)
		{
			
			WheelRotate.wheelRoate=1;
			TrailerTyre.wheelRoate=1;
			transform.Translate(Vector3.left* Time.deltaTime*0.8f);
		}
		if(drive==3)
		{
			
			
			transform.Translate(Vector3.left* Time.deltaTime*3f);
		}
		
	}
	void Stopp()
	{
		WheelRotate.wheelRoate=0;
		TrailerTyre.wheelRoate=0;
		drive = 0;
		
	}
}
