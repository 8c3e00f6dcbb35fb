using UnityEngine;
/// <summary>
/// Instead of activating sections, each pulse gives the next Concrete entry Tex[0] as its first
/// material.
/// </summary>
public class Level1SnowRoller : MonoBehaviour
{
    public static int collide = 0;
    private int arr;
    public static int greenLineOn;
    public GameObject GreenLines1;
    public GameObject[] Concrete;
    public Material[] Tex;
    public Material[] mats;


    // Use this for initialization
    void Start()
    {
        arr = 0;
    }

    // Update is called once per frame
    void Update()
    {

        if (collide == 1)
        {
            if (arr == 0)
            {
                GreenLines1.gameObject.SetActive(false);
            }
            // materials returns a copy, so the edited array must be assigned back for the change
            // to show.
            mats = Concrete[arr].GetComponent<Renderer>().materials;
            mats[0] = Tex[0];
            Concrete[arr].GetComponent<Renderer>().materials = mats;
            arr++;
            collide = 0;
        }

        if (greenLineOn == 1)
        {
            GreenLines1.gameObject.SetActive(true);
            greenLineOn = 0;
        }
    }
}
