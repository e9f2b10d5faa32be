/*
 * Per-finger state kept by the touch manager: press position and time, liveness, and the last
 * sample used for slash detection.
 */
using UnityEngine;

public class SolranorTouch
{
    public Vector2 pos;
    public int fingerId;
    public bool alive;
    public float timeDown;
    // slash
    public bool slash;
    public float timeSlash;
    public Vector2 posSlash;

    public SolranorTouch ()
    {
        pos = new Vector2 ();
        fingerId = -1;
        alive = false;
        timeDown = 0;
        slash = false;
    }
}
