using UnityEngine;

/// <summary>
/// This class has no behaviour because both Unity callbacks are empty.
/// </summary>
public class NewBehaviourScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
