/*
 * Hides this object's mesh once a script sets cubeOffValue to 1, and tells DampAnimation to stop.
 */
using UnityEngine;

public class CubeOff : MonoBehaviour {

public static int cubeOffValue=0;
	
	void Start () {
		cubeOffValue=0;
	
	}
	
	void Update () {
		if(cubeOffValue==1)
		{
			cubeOffTrue();
			cubeOffValue=0;
		}
	}

	public void cubeOffTrue()
	{
		DampAnimation.animationOn=2; 
		GetComponent<MeshRenderer>().enabled=false;
	}
}
