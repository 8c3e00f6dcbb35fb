using UnityEngine;

public class SecondCameraAnimation : MonoBehaviour {

	// Use this for initialization
	public static int Part2Start=0;
	public GameObject LeaderBtn;
	void Start () {
	
		 Part2Start = 0;
		// Freezes the camera animation after 6 s, unless InnerBlockPick.notToPlay is not 0 at that
		// moment.
		Invoke("CameraStop",6f);
	}
	
	// Update is called once per frame
	void Update () {
		if(Part2Start==1)
		{
			print ("Hit Calll");
			GetComponent<Animator> ().enabled=true;
			// Restarts the base layer's current state from time 0 (state hash 0 means the current one).
			GetComponent<Animator>().Play(0, 0, 0.0f);
			SecondTimePickLadder();
			Part2Start=0;
		}
	
	}
	 void CameraStop()
	{
		if(InnerBlockPick.notToPlay==0)
		{
			print ("Check Paly 0");
			GetComponent<Animator> ().enabled=false;
		}
	}
	void CameraStartAgain()
	{
		GetComponent<Animator> ().enabled=true;
		Invoke ("CStops", 5f);
	}
	void CStops()
	{
		GetComponent<Animator> ().enabled=false;

	}
	/// <summary>
	/// Hides the button, starts the inner pick, and runs the camera again 5 s later for another 5
	/// s.
	/// </summary>
	public void PicktheBricksClick()
	{
		LeaderBtn.gameObject.SetActive(false);
		InnerBlockPick.innerBlockPickON=1;
		Invoke("CameraStartAgain",5f);

	}
	void SecondTimePickLadder()
	{
		
		Invoke("CameraStop",6f);
		
	}
}
