/*
 * Sets the orthographic size in Awake so the camera always shows screenWidthUnit world units on
 * each side of centre, whatever the aspect ratio.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class SolranorFixedWidthCamera : MonoBehaviour
{
    public float screenWidthUnit = 1;

    void Awake ()
    {
        Camera cam = GetComponent<Camera>();

        float screenratio = ((float)Screen.width) / ((float)Screen.height);

        cam.orthographicSize = screenWidthUnit / screenratio;
    }
}
