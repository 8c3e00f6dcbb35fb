using UnityEngine;

public class RotateCulinder : MonoBehaviour {
	
	// Use this for initialization
	public static int Cylinder = 0;
	void Start () {
		// Reset on each scene start so a value left from an earlier level does not carry over.
		Cylinder = 0;
	}
	
	// Update is called once per frame
	void Update () {


		if(Cylinder == 1)
		{
		transform.Rotate (0, Time.deltaTime*100,0);
		}

		
		if(Cylinder == 2)
		{
		transform.Rotate (0, Time.deltaTime*-100,0);
		}

	}
}
