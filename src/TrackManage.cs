using UnityEngine;

public class TrackManage : MonoBehaviour {

	public Animation Anim;
	// Use this for initialization
	void Start () {
			Invoke("FirstPoint",2f);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Plays "First" at a tenth of normal speed, 2 s after start.
	/// </summary>
	void FirstPoint()
	{
		Anim.Play("First");
		Anim["First"].speed=0.1f;
	}
}
