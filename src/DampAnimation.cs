/*
 * Drives an Animator from the static command animationOn, which other scripts set and Update
 * clears after acting. A value of 1 runs the Animator for 0.3 seconds; 2, set by CubeOff, leaves
 * it enabled and hides ConcreteOff.
 */
using UnityEngine;

public class DampAnimation : MonoBehaviour {
public	GameObject ConcreteOff;
public	static 	      int        animationOn=0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (animationOn == 1)
        {
            TruckAnimationON(); 
            animationOn = 0;
        } 

		if (animationOn==2) 
		{
			TruckAnimationOFF();
			animationOn=0;
		}
	}

	public void TruckAnimationON()
	{
		GetComponent<Animator>().enabled = true;
        Invoke("StopAnimator", 0.3f);
	}

    public void StopAnimator() {
        GetComponent<Animator>().enabled = false;
    }
	public void TruckAnimationOFF()
	{
		print("Offf");
		GetComponent<Animator> ().enabled = false;
        GetComponent<Animator>().enabled = true;
        ConcreteOff.gameObject.SetActive(false);
	}
}
