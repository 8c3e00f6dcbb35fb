using UnityEngine;

public class StopLevel5Truck : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Any collision at all sets the tow camera flag.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{
		Level5.TowCameraStatus = 1;
		
	}
}
