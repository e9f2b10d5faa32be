/*
 * Plays an intro animation on a UI object: after an optional delay, it runs groups of tweens one
 * after another. Each AnimationTweenArray is a group whose tweens start together. The last tween
 * built in a group calls endWait again to start the next group, with currentTween marking the
 * group to play. AnimationTween.createTween builds each tween from its serialized settings.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class UiElementStartAnimation : MonoBehaviour
{
	public float timeWait;
	public UiElementStartAnimation.AnimationTweenArray[] tweensArrays;
	[Serializable]
	public class AnimationTween
	{
		[SerializeField]
		public SolranorTweenBase.Type typeTween;

		[SerializeField]
		public SolranorTweenTransition.Type typeTransition;

		[SerializeField]
		public float time;

		[SerializeField]
		public float[] value;

		/// <summary>
		/// Puts the object in its starting pose and returns a tween toward its end pose, or null
		/// for POSITION or any unmatched type. ALPHA reads the colour from the first of
		/// SpriteRenderer, Text or Image found, sets its alpha to zero, and fades to value[0], or
		/// to 1 when value is empty.
		/// </summary>
		public static SolranorTweenBase createTween (GameObject gameObject, AnimationTween animationTween)
		{
			SolranorTweenBase result = null;
			switch (animationTween.typeTween)
			{
			case SolranorTweenBase.Type.ALPHA:
				Color color = default(Color);
				if (gameObject.GetComponent<SpriteRenderer>() != null)
				{
					color = gameObject.GetComponent<SpriteRenderer>().color;
				}
				else
				{
					if (gameObject.GetComponent<Text>() != null)
					{
						color = gameObject.GetComponent<Text>().color;
					}
					else
					{
						if (gameObject.GetComponent<Image>() != null)
						{
							color = gameObject.GetComponent<Image>().color;
						}
					}
				}
				color.a = 0f;
				if (gameObject.GetComponent<SpriteRenderer>() != null)
				{
					gameObject.GetComponent<SpriteRenderer>().color = color;
				}
				else
				{
					if (gameObject.GetComponent<Text>() != null)
					{
						gameObject.GetComponent<Text>().color = color;
					}
					else
					{
						if (gameObject.GetComponent<Image>() != null)
						{
							gameObject.GetComponent<Image>().color = color;
						}
					}
				}
				result = SolranorTweenAlpha.createTween(gameObject, animationTween.time, (animationTween.value.Length <= 0) ? 1f : animationTween.value[0], SolranorTweenTransition.getTransitionFunction(animationTween.typeTransition));
				break;
			case SolranorTweenBase.Type.POSITION:
				break;
			// SCALE collapses the object to zero size and passes the original x scale, twice, to
			// the scale tween.
			case SolranorTweenBase.Type.SCALE:
			{
				float x = gameObject.transform.localScale.x;
				gameObject.transform.localScale = new Vector3(0f, 0f, 1f);
				result = new SolranorTweenScale(gameObject, animationTween.time, x, x, SolranorTweenTransition.getTransitionFunction(animationTween.typeTransition));
				break;
			}
			// ROTATE first sets the z angle to value[0], then passes 0 to the rotate tween.
			case SolranorTweenBase.Type.ROTATE:
				gameObject.transform.eulerAngles = new Vector3(0f, 0f, animationTween.value[0]);
				result = new SolranorTweenRotate(gameObject, animationTween.time, 0f, SolranorTweenTransition.getTransitionFunction(animationTween.typeTransition));
				break;
			}
			return result;
		}
	}

	[Serializable]
	public class AnimationTweenArray
	{
		[SerializeField]
		public UiElementStartAnimation.AnimationTween[] animationTweens;
	}

	private int currentTween;

	/// <summary>
	/// With no positive delay, the first group starts at once. Otherwise a plain tween lasting
	/// timeWait acts as a timer that calls endWait, and the object stays hidden until then.
	/// </summary>
	private void Start ()
	{
		if (this.timeWait <= 0f)
		{
			this.endWait();
			return;
		}
		SolranorTweenBase solranorTweenBase = new SolranorTweenBase(base.gameObject, this.timeWait, 1, SolranorTweenTransition.linear);
		solranorTweenBase.addEndTweenEvent(new SolranorTweenBase.EndTweenListener(this.endWait));
		solranorTweenBase.start();
		base.gameObject.SetActive(false);
	}

	private void Update ()
	{
	}

	private void endWait ()
	{
		base.gameObject.SetActive(true);
		// Returns once every group has played, which also covers an empty tweensArrays.
		if (this.currentTween >= this.tweensArrays.Length)
		{
			return;
		}
		SolranorTweenBase lastTween = null;
		for (int i = 0; i < this.tweensArrays[this.currentTween].animationTweens.Length; i++)
		{
			SolranorTweenBase solranorTweenBase = UiElementStartAnimation.AnimationTween.createTween(base.gameObject, this.tweensArrays[this.currentTween].animationTweens[i]);
			if (solranorTweenBase != null)
			{
				solranorTweenBase.start();
				lastTween = solranorTweenBase;
			}
		}
		// Chains only when another group remains. If a group produced no tween, the sequence stops
		// there.
		if (lastTween != null && this.currentTween + 1 < this.tweensArrays.Length)
		{
			lastTween.addEndTweenEvent(new SolranorTweenBase.EndTweenListener(this.endWait));
		}
		this.currentTween++;
	}
}
