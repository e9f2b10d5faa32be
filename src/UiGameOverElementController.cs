/*
 * Fades a game-over UI element in after a delay, both at Start and on each game over event.
 * gameOver sets the alpha of the Text, or else the Image, to zero and keeps the old alpha. A timer
 * tween of timeWait then calls startAlpha, which shows the object and fades it back to that alpha
 * over timeAlpha.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiGameOverElementController : MonoBehaviour
{
	public float timeWait;
	public float timeAlpha;
	private float mAlphaOld;

	private void Start ()
	{
		GameDataManager.getInstance().addGameOverEvent(new GameDataManager.GameOverListener(this.gameOver));
		this.gameOver();
		// Deactivated right after the timer is started, so the element stays hidden until
		// startAlpha activates it again.
		base.gameObject.SetActive(false);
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
		this.mAlphaOld = 1f;
		if (base.GetComponent<Text>() != null)
		{
			Color color = base.GetComponent<Text>().color;
			base.GetComponent<Text>().color = new Color(color.r, color.g, color.b, 0f);
			this.mAlphaOld = color.a;
		}
		else
		{
			Color color = base.GetComponent<Image>().color;
			this.mAlphaOld = color.a;
			base.GetComponent<Image>().color = new Color(color.r, color.g, color.b, 0f);
		}
		SolranorTweenBase solranorTweenBase = new SolranorTweenBase(base.gameObject, this.timeWait, 1, SolranorTweenTransition.linear);
		solranorTweenBase.addEndTweenEvent(new SolranorTweenBase.EndTweenListener(this.startAlpha));
		solranorTweenBase.start();
	}

	private void startAlpha ()
	{
		base.gameObject.SetActive(true);
		SolranorTweenBase solranorTweenBase = SolranorTweenAlpha.createTween(base.gameObject, this.timeAlpha, this.mAlphaOld, SolranorTweenTransition.linear);
		solranorTweenBase.start();
	}
}
