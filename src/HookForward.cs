using UnityEngine;

public class HookForward : MonoBehaviour
{
    public static int moveExtra = 0;
    void Start()
    {
        moveExtra = 0;
    }

    void Update()
    {
        if (moveExtra == 1)
        {
            // Rises 0.4 units per second, about 2.4 units in the 6 s before Stop clears the flag.
            transform.Translate(Vector3.up * Time.deltaTime * 0.4f);

            if (!IsInvoking("Stop")) Invoke("Stop", 6);
        }
    }

    void Stop()
    {
        moveExtra = 0;
    }
}
