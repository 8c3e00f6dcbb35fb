/*
 * Spins a wheel while the static wheelRoate is 1, using the same Level and Environment rules as
 * TrailerTyre. The difference is that level 2 environment 1 turns about x at -100 degrees per
 * second. Other level 2 environments do not rotate, and all other levels turn +100 about x. When
 * wheelRoate is not 1, the Animator is disabled.
 */
using UnityEngine;

public class WheelRotate : MonoBehaviour {
	
	// Use this for initialization
	public static int wheelRoate=0;
	void Start () {
		wheelRoate = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(wheelRoate == 1)
		{
			
			if(PlayerPrefs.GetInt("Level")==4 && PlayerPrefs.GetInt("Environment")==1)
			{
				GetComponent<Animator>().enabled = true;
				
			}
			if(PlayerPrefs.GetInt("Level")==2 && PlayerPrefs.GetInt("Environment")==2)
			{
				GetComponent<Animator>().enabled= true;
				
			}
			if(PlayerPrefs.GetInt("Level")==2)
	        {
				
				if(PlayerPrefs.GetInt("Environment")==1)
				{
					
					transform.Rotate (Time.deltaTime * -100, 0, 0);
				}
			}
			else
			{
				
				transform.Rotate(Time.deltaTime*100,0,0);
			}
			
		} else {
			
			GetComponent<Animator>().enabled = false;
		}
		
		
	}
}
