using UnityEngine;

public class ParentTyre : MonoBehaviour {

public GameObject SetParentTyre;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Copies SetParentTyre's world rotation every frame, so this object turns with it.
		transform.rotation = SetParentTyre.transform.rotation;
	}
}
