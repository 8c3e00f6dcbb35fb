using UnityEngine;

public class WaterCollision : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider col) 
	{
		GameManager.LevelfailedStatus= 1;
	}
}
