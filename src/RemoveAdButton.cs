using UnityEngine;

public class RemoveAdButton : MonoBehaviour {
	public GameObject removeADSButton;
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("ADSUNLOCK")==1){
			removeADSButton.SetActive(false);
		}
		else {
			removeADSButton.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {

	}
	/// <summary>
	/// Loads the scene at build index 2.
	/// </summary>
	public void onClick(){
		Application.LoadLevel(2);
	}
}
