using UnityEngine;

public class Collide2 : MonoBehaviour {
		// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Player in level 1 city switches to the roller stage once; the collider then disables itself.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player" && (PlayerPrefs.GetInt ("Level") == 1) && PlayerPrefs.GetInt ("Environment") == 1) 
		{
			print ("Collide true");
			EndPointCollide.flag=true;
			Level2RollerWork.collide=1;
			GetComponent<BoxCollider>().enabled=false;
		}

	}
}
