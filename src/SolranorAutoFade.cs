/*
 * A persistent singleton that loads a scene behind a full-screen fade. A static LoadLevel call
 * records the scene name or index, activates this object and starts a coroutine. The coroutine
 * raises the image's alpha from 0 to 1, loads the scene, then lowers the alpha back to 0. The
 * Fading flag rejects new requests while a fade runs. Awake keeps the first instance across scene
 * loads, hides it, and destroys any later duplicates.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

// This script will fade out then load a new level. Use this to transition
// between levels via script, rather than directly calling LoadLevel()
public class SolranorAutoFade:MonoBehaviour {

	static SolranorAutoFade sInstance = null;
 
 public Image imageFade;
	static SolranorAutoFade Instance {
		get {
			// Lazy lookup for a static call that arrives before any Awake has set sInstance; the
			// object it finds is also kept across loads.
			if (sInstance == null) {
				sInstance = FindObjectOfType (typeof(SolranorAutoFade)) as SolranorAutoFade;
				DontDestroyOnLoad (sInstance.gameObject);
			}
			return sInstance;
		}
	}
 
	public static bool Fading {
		get { return Instance.mFading; }
	}

    void Awake()
    {
        if (sInstance == null)
        {
            sInstance = this;
            DontDestroyOnLoad(this);
            // Keeps the canvas behind other canvases while idle; a fade raises it to 10.
            GetComponent<Canvas>().sortingOrder = -1;
            if (imageFade != null)
            {
                DontDestroyOnLoad(imageFade);
            }
            // Stays inactive until StartFade, while sInstance still references it.
            gameObject.SetActive(false);
        }
        else
        {
            if (this != sInstance)
            {
                Destroy(this.gameObject);
            }
        }
    }
 
	private int mLevelIndex;
	private bool mFading;
    private string mLevelName = string.Empty;

	IEnumerator Fade (float aFadeOutTime,float aFadeInTime, Color aColor) {
		float t = 0.0f;

        if (imageFade == null)
        {
            loadLevel();
            mFading = false;
            gameObject.SetActive(false);
            yield return null;
        }

        GetComponent<Canvas>().sortingOrder = 10;
		while (t < 1.0f) {
			yield return new WaitForEndOfFrame ();
			// t grows by frame time divided by the fade-out duration; a 0.5 s fade at 60 fps adds
			// about 0.033 per frame and reaches 1 after about 30 frames. The clamp ends the loop
			// exactly at 1.
			t = Mathf.Clamp01 (t + (Time.deltaTime / aFadeOutTime));
            
            imageFade.color = new Color (aColor.r,aColor.g,aColor.b, t);
		}
 
        // The scene loads while the screen is fully covered, and this object survives the load
        // through DontDestroyOnLoad.
        loadLevel();
        
		while (t > 0.0f) {
			yield return new WaitForEndOfFrame ();
			t = Mathf.Clamp01 (t - (Time.deltaTime / aFadeInTime));
			
            imageFade.color = new Color (aColor.r, aColor.g, aColor.b, t);
		}
 
		mFading = false;
        gameObject.SetActive(false);
        GetComponent<Canvas>().sortingOrder = -10;
	}

    private void loadLevel()
    {
        // A non-empty name takes precedence, so the index overload clears the name to keep an
        // earlier name from overriding its index.
        if (mLevelName != string.Empty)
        {
            Application.LoadLevel(mLevelName);
        }
        else
        {
            Application.LoadLevel(mLevelIndex);
        }
    }
 
	// Executed automatically when we call LoadLevel()
	void StartFade (float aFadeOutTime, float aFadeInTime, Color aColor) {
		mFading = true;
        // Activation must come before StartCoroutine, because coroutines cannot be started on an
        // inactive GameObject.
        gameObject.SetActive(true);
		StartCoroutine (Fade (aFadeOutTime, aFadeInTime, aColor));
	}
 
	// Call this from an object to load a scene by name
	public static void LoadLevel (string aLevelName,float aFadeOutTime,float aFadeInTime,Color aColor) {
		// A request made during a fade is dropped, not queued.
		if (Fading) return;
        Instance.mLevelName = aLevelName;
		Instance.StartFade (aFadeOutTime, aFadeInTime, aColor);
	}
 
	// Call this from an object to load a scene by index
	public static void LoadLevel (int aLevelIndex, float aFadeOutTime, float aFadeInTime, Color aColor) {
		if (Fading) return;
        Instance.mLevelName = string.Empty;
		Instance.mLevelIndex = aLevelIndex;
		Instance.StartFade (aFadeOutTime, aFadeInTime, aColor);
	}
}
