/*
 * Fades a main menu element out and destroys it once a game starts or help is shown. gameStart
 * runs an image alpha tween to zero over timeAlpha. OnDestroy stops the object's tweens and drops
 * both listeners.
 */
using System;
using UnityEngine;

public class UiMainMenuElementController : MonoBehaviour
{
	public float timeAlpha;

	private void Start ()
	{
		GameDataManager.getInstance().addGameStartEvent(new GameDataManager.GameStartListener(this.gameStart));
		UiCanvasController.getInstance().addShowHelpEvent(new UiCanvasController.ShowHelpListener(this.gameStart));
	}

	private void Update ()
	{
	}

	private void OnDestroy ()
	{
		SolranorTweenManager.getInstance().removeTweens(base.gameObject);
		GameDataManager.getInstance().removeGameStartEvent(new GameDataManager.GameStartListener(this.gameStart));
		UiCanvasController.getInstance().removeShowHelpEvent(new UiCanvasController.ShowHelpListener(this.gameStart));
	}

	private void gameStart ()
	{
		SolranorTweenAlphaImage solranorTweenAlphaImage = new SolranorTweenAlphaImage(base.gameObject, this.timeAlpha, 0f, SolranorTweenTransition.linear);
		// Destroying in the end callback means the element disappears only after the fade has
		// finished.
		solranorTweenAlphaImage.addEndTweenEvent(new SolranorTweenBase.EndTweenListener(this.endAlphaTween));
		solranorTweenAlphaImage.start();
	}

	private void endAlphaTween ()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
