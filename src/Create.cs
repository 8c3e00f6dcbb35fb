using UnityEngine;

/// <summary>
/// No behaviour; attaching this component changes nothing at runtime.
/// </summary>
public class Create : MonoBehaviour {

		// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
