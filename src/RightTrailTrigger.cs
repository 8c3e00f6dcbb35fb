using UnityEngine;

public class RightTrailTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Any collider entering sets the flag, with no tag check.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		print (col.gameObject.name);
		Level5.RightTrailStatus = 1;

	}
}
