/*
 * A scene singleton that ticks the tween manager every frame and sets a 60 fps target. share
 * captures a screenshot into persistent storage, waits until the file exists on disk, then passes
 * the file and text to an Android share intent. The takeScreenshot overloads render the main
 * camera into an offscreen texture, read it back into a Texture2D, and can encode it to JPG or PNG
 * on disk.
 */
using System;
using System.IO;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class SolranorEngine : MonoBehaviour
{
	private static SolranorEngine instance = null;
	private SolranorTweenManager tweenManager;

	public static SolranorEngine getInstance ()
	{
		return instance;
	}

	void Awake ()
	{
		instance = this;
		tweenManager = SolranorTweenManager.getInstance ();
		tweenManager.clear ();
        Application.targetFrameRate = 60;
	}

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		tweenManager.update ();
	}

	public void share (string shareText)
	{
		string fileName = "image.png";
		string path = Application.persistentDataPath + "/" + fileName;
		// The old file must be deleted because shareWhenSaved waits for the file to exist; a stale
		// file would be shared before the new capture is written.
		if (File.Exists (path)) {
			File.Delete (path);
		}
		
		StartCoroutine (captureScreenshot (shareText, path, fileName));
	}

	IEnumerator captureScreenshot (string shareText, string path, string fileName)
	{
		// Waiting for the end of the frame makes the capture contain the fully rendered frame.
		yield return new WaitForEndOfFrame ();

		// Only the file name is given here, while shareWhenSaved polls the full persistentDataPath
		// path built in share.
		Application.CaptureScreenshot (fileName);
		StartCoroutine (shareWhenSaved (shareText, path));
	}

	IEnumerator shareWhenSaved (string shareText, string path)
	{
		// The file appears some time after the capture call, so its existence is polled every 0.15
		// s with no time limit.
		while (!File.Exists (path)) {
			yield return new WaitForSeconds (0.15f);
		}
		
		shareAndroid (shareText, path);
	}

	// share texture
	Texture2D takeScreenshot ()
	{
		// the image is read from this camera
		Camera scrCamera = Camera.main;
		
		int width = Screen.width; 
		int height = Screen.height;
		
		// RGB24 without mipmaps, so alpha is not kept.
		Texture2D bitmap = new Texture2D (width, height, TextureFormat.RGB24, false);        

		// a texture the size of the screen
		RenderTexture renderTexture = new RenderTexture (width, height, 24);
		scrCamera.targetTexture = renderTexture;             
		
		scrCamera.Render();

		// ReadPixels reads from the active render texture, so it is set before the read and
		// cleared afterwards.
		RenderTexture.active = renderTexture;
		
		bitmap.ReadPixels (new Rect (0, 0, width, height), 0, 0);
		bitmap.Apply (false);
		
		scrCamera.targetTexture = null;
		RenderTexture.active = null;
		Destroy (renderTexture);
		
		return bitmap;
	}
	
	Texture2D takeScreenshot (string saveToFileName)
	{
		Texture2D text2d = takeScreenshot ();
		if (text2d != null && saveToFileName != null) {
			byte[] bytes = null;
			// The extension check ignores case; any other name, including .jpeg, is encoded as
			// PNG.
			if (saveToFileName.ToLower ().EndsWith (".jpg")) {
				bytes = text2d.EncodeToJPG ();
			} else {
				bytes = text2d.EncodeToPNG ();
			}
			File.WriteAllBytes (saveToFileName, bytes);
		}
		return text2d;
	}

	void shareAndroid (string shareText, string path)
	{
		Debug.Log ("shareAndroid");
		AndroidJavaClass IntentCls = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject Intent = new AndroidJavaObject ("android.content.Intent");
		// The Intent setters return the intent, which is why they are called with an
		// AndroidJavaObject return type.
		Intent.Call<AndroidJavaObject> ("setAction", IntentCls.GetStatic<string> ("ACTION_SEND"));
		Intent.Call<AndroidJavaObject> ("setType", "image/*");
		Intent.Call<AndroidJavaObject> ("putExtra", IntentCls.GetStatic<string> ("EXTRA_TEXT"), shareText);
		
		AndroidJavaClass fileCls = new AndroidJavaClass ("android.net.Uri");
		AndroidJavaObject fileObj = new AndroidJavaObject ("java.io.File", path);
		AndroidJavaObject uriObj = fileCls.CallStatic<AndroidJavaObject> ("fromFile", fileObj);
		
		bool exist = fileObj.Call<bool> ("exists");
		Debug.Log ("File exist : " + exist);
		// The image stream is attached only when the file exists; otherwise just the text is
		// shared.
		if (exist) {
			Intent.Call<AndroidJavaObject> ("putExtra", IntentCls.GetStatic<string> ("EXTRA_STREAM"), uriObj);
		}
		
		AndroidJavaClass UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
		currentActivity.Call ("startActivity", Intent);
	}
}
