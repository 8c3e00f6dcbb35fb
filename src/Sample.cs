using UnityEngine;

public class Sample : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Only prints "1" to the console.
	/// </summary>
	public void buttonCheck()
	{
		print ("1");
	}
}
