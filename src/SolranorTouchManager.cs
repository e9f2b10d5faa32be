/*
 * Turns touch input on mobile, or the left mouse button on other platforms, into down, up, click
 * and vertical slash events, plus a back event on Escape. Update sends each input by phase to
 * setTouchDown, setTouchUp or setSlash. These keep a reusable list of SolranorTouch records keyed
 * by finger id, and the mouse uses id 0. Each event starts with an empty delegate, so raising it
 * needs no null check.
 */
using UnityEngine;
using System.Collections.Generic;

public class SolranorTouchManager : MonoBehaviour
{
    public float timeClick = 0.2f;

    public float timeSlash = 0.1f;
    public float lenghtSlash = 10;

    public delegate void TouchListener (Vector2 pos, int fingerId);
    public delegate void ClickListener (Vector2 pos, int fingerId);
    public delegate void BackDownListener ();
    public delegate void SlashListener (Vector2 pos);

    private bool touchUse;
    private List<SolranorTouch> touches;

    private event TouchListener touchDownListeners = delegate
    {};
    private event TouchListener touchUpListeners = delegate
    {};
    private event ClickListener clickListeners = delegate
    {};
    private event BackDownListener backDownListeners = delegate
    {};
    private event SlashListener slashDownListeners = delegate
    {};
    private event SlashListener slashUpListeners = delegate
    {};

    void Awake ()
    {
        // Only these platforms read touches; every other platform reads the mouse.
        touchUse = (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.BlackBerryPlayer);
        touches = new List<SolranorTouch>();
    }

    // Update is called once per frame
    void Update ()
    {
        if (touchUse)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Moved)
                {
                    setSlash(touch.position, touch.fingerId);
                }
                else if (touch.phase == TouchPhase.Began)
                {
                    setTouchDown(touch.position, touch.fingerId);
                }
                else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
                    setTouchUp(touch.position, touch.fingerId);
                }
            }
        }
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
                setTouchDown(Input.mousePosition, 0);
            }
            else if (Input.GetMouseButtonUp(0))
            {
                setTouchUp(Input.mousePosition, 0);
            }
            else
            {
                // setSlash ignores these samples unless a live record for id 0 exists, which is
                // only while the button is held.
                setSlash(Input.mousePosition, 0);
            }
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            backDownListeners();
        }
    }

    public void addSlashUpEvent(SlashListener slashListener)
    {
        slashUpListeners += slashListener;
    }

    public void addSlashDownEvent(SlashListener slashListener)
    {
        slashDownListeners += slashListener;
    }

    public void removeSlashUpEvent(SlashListener slashListener)
    {
        slashUpListeners -= slashListener;
    }

    public void removeSlashDownEvent(SlashListener slashListener)
    {
        slashDownListeners -= slashListener;
    }

    public void addTouchDownEvent(TouchListener touchListener)
    {
        touchDownListeners += touchListener;
    }

    public void removeTouchDownEvent(TouchListener touchListener)
    {
        touchDownListeners -= touchListener;
    }

    private void setTouchDown(Vector2 pos, int fingerId)
    {
        // A second press for an id that is already tracked is ignored.
        for (int i = 0; i < touches.Count; i++)
        {
            if (touches[i].fingerId == fingerId)
            {
                return;
            }
        }
        SolranorTouch touch = null;
        // A dead record is reused before a new one is allocated, so the list grows only to the
        // peak number of fingers held at once.
        for (int i = 0; i < touches.Count; i++)
        {
            if (!touches[i].alive)
            {
                touch = touches[i];
                break;
            }
        }
        if (touch == null)
        {
            touch = new SolranorTouch ();
            touches.Add (touch);
        }
        touch.fingerId = fingerId;
        touch.alive = true;
        touch.pos = pos;
        touch.posSlash = pos;
        // Both timestamps start at press time, so the first slash window is measured from the
        // press.
        touch.timeSlash = touch.timeDown = Time.time;
        touchDownListeners (touch.pos, fingerId);
    }

    private void setTouchUp(Vector2 pos, int fingerId)
    {
        foreach (SolranorTouch touch in touches)
        {
            if (touch.fingerId == fingerId)
            {
                touchUpListeners (pos, fingerId);
                // With timeClick at 0.2, a press at 1.00 s and a release at 1.15 s gives 0.15, so
                // a click fires unless a slash was flagged.
                if (Time.time - touch.timeDown < timeClick && !touch.slash)
                {
                    clickListeners (pos, fingerId);
                }
                // The record is marked free, so later events for this finger no longer match it
                // until a new press, and slash is cleared for reuse.
                touch.fingerId = -99;
                touch.alive = false;
                touch.slash = false;
                return;
            }
        }
    }

    private void setSlash(Vector2 pos, int fingerId)
    {
        foreach (SolranorTouch touch in touches)
        {
            if (touch.fingerId == fingerId)
            {
                if (!touch.alive)
                {
                    return;
                }
                if (touch.slash)
                {
                    return;
                }
                // Compares against the previous sample, not the press point, and looks only at y.
                // With lenghtSlash at 10 and timeSlash at 0.1, a 15-pixel vertical move since a
                // sample taken 0.05 s earlier triggers a slash. Slower movement only refreshes the
                // sample.
                if (Mathf.Abs (pos.y - touch.posSlash.y) > lenghtSlash && Time.time - touch.timeSlash < timeSlash)
                {
                    touch.slash = true;
                    // Screen y grows upward, so a higher y counts as an upward slash.
                    if (pos.y > touch.posSlash.y)
                    {
                        // Listeners receive the press position, not the current position.
                        slashUpListeners (touch.pos);
                    }
                    else
                    {
                        slashDownListeners (touch.pos);
                    }
                    return;
                }
                else
                {
                    // Refreshing the sample makes the time window slide with each move.
                    touch.timeSlash = Time.time;
                    touch.posSlash = pos;
                }
                return;
            }
        }
    }
}
