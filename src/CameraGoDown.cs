using UnityEngine;

public class CameraGoDown : MonoBehaviour {
    GameObject player;
    GameObject mainCam;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Any collider entering sets both the car's camera config and the live camera to the same
    /// height. Objects tagged "Player" and "MainCamera" must exist.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
      player = GameObject.FindGameObjectWithTag("Player");
      mainCam = GameObject.FindGameObjectWithTag("MainCamera");

      player.GetComponent<RCCCarCameraConfig>().height = 3.59f;
      mainCam.GetComponent<RCCCarCamera>().height = 3.59f;
    }
}
