/*
 * Removes a UI object when the game ends. On the game over event it waits 0.05 seconds, fades
 * alpha to zero over 0.5 seconds, then destroys the object in the end callback. OnDestroy stops
 * the object's tweens and unsubscribes from the event.
 */
using System;
using UnityEngine;

public class UiGameOverDestroy : MonoBehaviour
{
	private void Start ()
	{
		GameDataManager.getInstance().addGameOverEvent(new GameDataManager.GameOverListener(this.gameOver));
	}

	private void Update ()
	{
	}

	private void OnDestroy ()
	{
		SolranorTweenManager.getInstance().removeTweens(base.gameObject);
		GameDataManager.getInstance().removeGameOverEvent(new GameDataManager.GameOverListener(this.gameOver));
	}

	private void gameOver ()
	{
		SolranorTweenCombine solranorTweenCombine = new SolranorTweenCombine(base.gameObject, false);
		solranorTweenCombine.wait(0.05f);
		SolranorTweenBase tween = SolranorTweenAlpha.createTween(base.gameObject, 0.5f, 0f, SolranorTweenTransition.linear);
		solranorTweenCombine.addTween(tween);
		solranorTweenCombine.addEndTweenEvent(new SolranorTweenBase.EndTweenListener(this.endAlpha));
		solranorTweenCombine.start();
	}

	private void endAlpha ()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
