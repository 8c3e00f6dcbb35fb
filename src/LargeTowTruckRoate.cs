/*
 * Copies the shared RotateCylinder flag onto this object's Animator every frame, so the animation
 * runs only while the flag is 1, which Level3CityManager's pointer handlers set and clear.
 */
using UnityEngine;

public class LargeTowTruckRoate : MonoBehaviour
{
    public static int RotateCylinder = 0;
    // Use this for initialization
    void Start()
    {
        RotateCylinder = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (RotateCylinder == 1)
        {
            GetComponent<Animator>().enabled = true;
        }

        else
        {
            GetComponent<Animator>().enabled = false;
        }
    }

    void cylinderStatus()
    {
        RotateCylinder = 1;
    }

    void Stop()
    {
        GetComponent<Animator>().enabled = false;
    }
}
