using UnityEngine;

public class CollideLadder : MonoBehaviour {
		// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Any collider entering sets HitCheck; no tag check is made.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		print (col.gameObject.name);

		Level3CityManager.HitCheck = 1;

	}
}
