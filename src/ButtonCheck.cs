/*
 * UI button events set shared static flags. The left and right presses set RotateCulinder.Cylinder
 * to 1 or 2, and release sets it to 0. The trail buttons set UpDownRailTrack.down.
 */
using UnityEngine;

public class ButtonCheck : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void OnPointerDown()
    {
        RotateCulinder.Cylinder = 1;
    }
    public void OnPointerDownRight()
    {
        RotateCulinder.Cylinder = 2;
    }


     public void OnPointerUp()
    {
       
        RotateCulinder.Cylinder = 0;
    }
    public void TrailDownPress()
    {
        UpDownRailTrack.down = 1;
    }
    public void TrailDownPause()
    {
        UpDownRailTrack.down = 2;
    }
}
