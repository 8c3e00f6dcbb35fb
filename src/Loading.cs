using UnityEngine;
using admob;
public class Loading : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// Invoke runs on scaled time, so the 5-second wait needs timeScale 1.
		Time.timeScale=1;
		if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1) {
		}
		Invoke ("MainMenu123", 5);
	}
	
	// Update is called once per frame
	void Update () 
	{
		  
	}
	public void MainMenu123(){
		admob.Admob.Instance().removeBanner("defaultBanner");
		Application.LoadLevel("MainMenu");
	}
}
