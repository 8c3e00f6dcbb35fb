using UnityEngine;

/// <summary>
/// Only the empty Unity callbacks are defined here.
/// </summary>
public class BrickDropAction : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
