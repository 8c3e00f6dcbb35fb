using UnityEngine;

public class CameraWhoDrop : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	 if (!IsInvoking()) {
	 gameObject.GetComponent<Animator>().enabled = true;
    Invoke("CameraDropStop", 3f);
	 }
	}
    /// <summary>
    /// Pauses the animator for 1 s, then resumes it.
    /// </summary>
    void CameraDropStop()
    {
        gameObject.GetComponent<Animator>().enabled = false;
        Invoke("CameraRestart", 1f);
    }
    void CameraRestart()
    {
        gameObject.GetComponent<Animator>().enabled = true;
    }
}
