/*
 * Spins trailer tyres while the static wheelRoate is 1, which TrainMove sets while driving. In
 * level 4 environment 1, and in level 2 environment 2, it also enables the Animator. In level 2
 * environment 1 the tyre turns about z at 100 degrees per second. Other level 2 environments do
 * not rotate it, and every other level turns it about x. When wheelRoate is not 1, the Animator is
 * switched off.
 */
using UnityEngine;

public class TrailerTyre : MonoBehaviour {


	public static int wheelRoate=0;
	bool flag;
	// Use this for initialization
	void Start () {
	
		flag = false;
		wheelRoate = 0;
	}
	
	// Update is called once per frame

	
	void Update () {
		
		if (wheelRoate == 1) {

						if (PlayerPrefs.GetInt ("Level") == 4 && PlayerPrefs.GetInt ("Environment") == 1) {
								GetComponent<Animator> ().enabled = true;
						}
						if (PlayerPrefs.GetInt ("Level") == 2 && PlayerPrefs.GetInt ("Environment") == 2) {
							GetComponent<Animator> ().enabled = true;
					}
						if (PlayerPrefs.GetInt ("Level") == 2) {
							if (PlayerPrefs.GetInt ("Environment") == 1) {
								
								transform.Rotate (0, 0, Time.deltaTime * 100);
							}
						} else {
							
							transform.Rotate (Time.deltaTime * 100, 0, 0);
						}
				} 
		else 
		{
			GetComponent<Animator> ().enabled = false;
		}
	}
}
