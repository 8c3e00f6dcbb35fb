using UnityEngine;
using UnityEngine.UI;
public class Level3CityStop : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Any collision starts the large tow camera sequence, whatever the other object is.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        Level3CityManager.TowCameraControl = 1;
    }
}
