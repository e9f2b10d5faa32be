/*
 * Spins the object about its z axis by speedRotation degrees per second, independent of frame
 * rate.
 */
using UnityEngine;

public class AlwaysRotation : MonoBehaviour
{
    public float speedRotation;

    void Start()
    {
    }

    void Update()
    {
        transform.eulerAngles = new Vector3(0, 0, speedRotation * Time.deltaTime + transform.eulerAngles.z);
    }
}
