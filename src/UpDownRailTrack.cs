/*
 * Plays rail-track animations on request through two static flags. While down is 1, the track-drop
 * animation is requested each frame and the wire is shown. A down value of 2 stops the animation.
 */
using UnityEngine;

public class UpDownRailTrack : MonoBehaviour {
	
	// Use this for initialization
	Animation animationTrack;
	public static int down=0;
	public static int UpTs=0;
	public GameObject BlackWire;
	void Start () {
		down = 0;
		UpTs = 0;
		animationTrack = GetComponent<Animation>();
	}
	
	// Update is called once per frame
	void Update () {
		if (down == 1) {
			downTrack();	
		}
		if (down == 2) {
			downTrackStop ();
		}
		// UpTs of 1 plays the raise animation once, since it is reset here. StopUp then halts it
		// after 0.2 seconds and sets UpTs to 2, which other code can read as finished.
		if(UpTs==1)
		{
			UptrailPath();
			UpTs=0;
		}
	}

	void downTrack()
	{

		GetComponent<Animation>().enabled = true;
				BlackWire.gameObject.SetActive(true);
				animationTrack.Play("DropDownLeader");
		
	}
	void downTrackStop()
	{
		
		GetComponent<Animation>().enabled = false;
		animationTrack.Stop();
		
	}
	void UptrailPath()
	{
		
		GetComponent<Animation>().enabled = true;
		animationTrack.Play("UptheTrail");
		Invoke ("StopUp", 0.2f);
	}
	void StopUp()
	{

		GetComponent<Animation>().enabled = false;
		animationTrack.Stop();
		UpTs=2;
	}
}
