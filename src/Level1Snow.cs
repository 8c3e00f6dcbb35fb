/*
 * Each collide signal activates the next Concrete entry in array order, and the first one also
 * hides GreenLines1; greenLineOn shows GreenLines1 again.
 */
using UnityEngine;
public class Level1Snow : MonoBehaviour
{

        public static int collide = 0;
        private int concreteIndex;
	    public static int greenLineOn;
	    public GameObject GreenLines1;
	    public GameObject[] Concrete;


	// Use this for initialization
	void Start () {
		    concreteIndex = 0;
	    }
	
    	// Update is called once per frame
    	void Update () {

		    if (collide == 1) {
			    if (concreteIndex == 0) {
				    GreenLines1.gameObject.SetActive (false);
			    }
			    Concrete [concreteIndex].gameObject.SetActive (true);
			    concreteIndex++;
			    // Reset here, so another piece appears only after the flag is set to 1 again.
			    collide = 0;
		    }

		    if (greenLineOn == 1) {
			    GreenLines1.gameObject.SetActive (true);
			    greenLineOn = 0;
		    }
	    }
    }
