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
    private List<SolranorTouch> toches;

    private event TouchListener toushesDownListeners = delegate
    {};
    private event TouchListener toushesUpListeners = delegate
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
        touchUse = (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.BlackBerryPlayer);
        toches = new List<SolranorTouch>();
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
        toushesDownListeners += touchListener;
    }

    public void removeTouchDownEvent(TouchListener touchListener)
    {
        toushesDownListeners -= touchListener;
    }

    private void setTouchDown(Vector2 pos, int fingerId)
    {
        for (int i = 0; i < toches.Count; i++)
        {
            if (toches[i].fingerId == fingerId)
            {
                return;
            }
        }
        SolranorTouch j = null;
        for (int i = 0; i < toches.Count; i++)
        {
            if (!toches[i].alive)
            {
                j = toches[i];
                break;
            }
        }
        if (j == null)
        {
            j = new SolranorTouch ();
            toches.Add (j);
        }
        j.fingerId = fingerId;
        j.alive = true;
        j.pos = pos;
        j.posSlash = pos;
        j.timeSlash = j.timeDown = Time.time;
        toushesDownListeners (j.pos, fingerId);
    }

    private void setTouchUp(Vector2 pos, int fingerId)
    {
        foreach (SolranorTouch j in toches)
        {
            if (j.fingerId == fingerId)
            {
                toushesUpListeners (pos, fingerId);
                if (Time.time - j.timeDown < timeClick && !j.slash)
                {
                    clickListeners (pos, fingerId);
                }
                j.fingerId = -99;
                j.alive = false;
                j.slash = false;
                return;
            }
        }
    }

    private void setSlash(Vector2 pos, int fingerId)
    {
        foreach (SolranorTouch j in toches)
        {
            if (j.fingerId == fingerId)
            {
                if (!j.alive)
                {
                    return;
                }
                if (j.slash)
                {
                    return;
                }
                if (Mathf.Abs (pos.y - j.posSlash.y) > lenghtSlash && Time.time - j.timeSlash < timeSlash)
                {
                    j.slash = true;
                    if (pos.y > j.posSlash.y)
                    {
                        slashUpListeners (j.pos);
                    }
                    else
                    {
                        slashDownListeners (j.pos);
                    }
                    return;
                }
                else
                {
                    j.timeSlash = Time.time;
                    j.posSlash = pos;
                }
                return;
            }
        }
    }
}
