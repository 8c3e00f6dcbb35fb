using UnityEngine;

public class Lvl2ManageForestAgain : MonoBehaviour {

public Material[] Tex;
	public Material[] mats;
public static int collide = 0;
private int arrabc;
public static int greenLineOn;
public GameObject GreenLines1;
public GameObject []Concrete;

	// Use this for initialization
	void Start () {
	arrabc = 0;

	}
	
	// Update is called once per frame
	void Update () {
	// Each collision swaps the first material on the next Concrete entry. Renderer.materials
	// returns a copy, so the array is assigned back.
	if (collide == 1) {
						if (arrabc == 0) {
								GreenLines1.gameObject.SetActive (false);
						}
		mats = Concrete[arrabc].GetComponent<Renderer>().materials;
		mats[0] = Tex[0];
		Concrete[arrabc].GetComponent<Renderer>().materials = mats;
		arrabc = arrabc + 1;
		collide = 0;

		}
		if (greenLineOn == 1) {
						GreenLines1.gameObject.SetActive (true);
						greenLineOn = 0;
				}

		}
}
