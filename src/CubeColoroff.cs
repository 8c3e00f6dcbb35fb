using UnityEngine;

public class CubeColoroff : MonoBehaviour {
/// <summary>
/// Never cleared here; once 1, every instance keeps its renderer hidden.
/// </summary>
public static	int cubeTextureOff=0;

		// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	if (cubeTextureOff==1) {
		GetComponent<MeshRenderer>().enabled=false;
		}
	}
}
