/*
 * Each collide signal repaints the next Concrete object by putting Tex[0] into its first material
 * slot, hiding GreenLines1 on the first; greenLineOn shows GreenLines1 again.
 */
using UnityEngine;
public class Level1SnowRoller : MonoBehaviour
{
    public static int collide = 0;
    private int concreteIndex;
    public static int greenLineOn;
    public GameObject GreenLines1;
    public GameObject[] Concrete;
    public Material[] Tex;
    public Material[] mats;


    // Use this for initialization
    void Start()
    {
        concreteIndex = 0;
    }

    // Update is called once per frame
    void Update()
    {

        if (collide == 1)
        {
            if (concreteIndex == 0)
            {
                GreenLines1.gameObject.SetActive(false);
            }
            // Renderer.materials returns a copy of the array, so the changed slot only takes
            // effect once the whole array is assigned back.
            mats = Concrete[concreteIndex].GetComponent<Renderer>().materials;
            mats[0] = Tex[0];
            Concrete[concreteIndex].GetComponent<Renderer>().materials = mats;
            concreteIndex++;
            collide = 0;
        }

        if (greenLineOn == 1)
        {
            GreenLines1.gameObject.SetActive(true);
            greenLineOn = 0;
        }
    }
}
