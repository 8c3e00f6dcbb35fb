using UnityEngine;

public class TRuckReach : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider col)
	{

		
		
		// Fires only for "Player" on level 1, then removes itself so it runs once.
		if(col.gameObject.tag == "Player" && PlayerPrefs.GetInt("Level")==1)
		{
			DampAnimation.animationOn=1;
			
			Destroy(gameObject);
		}
	}
}
