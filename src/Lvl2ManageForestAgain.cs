/*
 * Recolors Concrete pieces in order: each time collide is 1, Update puts Tex[0] into the next
 * piece's first material slot and advances the index, hiding GreenLines1 on the first piece.
 * Setting greenLineOn to 1 shows the lines again.
 */
using UnityEngine;

public class Lvl2ManageForestAgain : MonoBehaviour {

public Material[] Tex;
	public Material[] mats;
public static int collide = 0;
private int concreteIndex;
public static int greenLineOn;
public GameObject GreenLines1;
public GameObject []Concrete;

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
		mats = Concrete[concreteIndex].GetComponent<Renderer>().materials;
		mats[0] = Tex[0];
		Concrete[concreteIndex].GetComponent<Renderer>().materials = mats;
		concreteIndex = concreteIndex + 1;
		collide = 0;

		}
		if (greenLineOn == 1) {
						GreenLines1.gameObject.SetActive (true);
						greenLineOn = 0;
				}

		}
}
