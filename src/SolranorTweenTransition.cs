/*
 * Easing curves that turn an elapsed-time ratio from 0 to 1 into a progress fraction for the
 * tweens, plus a lookup from the Type enum to the matching delegate. The combined curves run one
 * curve over each half of the range. The elastic curves can leave the 0 to 1 range on the way but
 * give exactly 1 at ratio 1.
 */
using UnityEngine;

public class SolranorTweenTransition
{
	public delegate float TransitionFunction (float ration);

	public enum Type{
		LINEAR,
		EASE_IN,
		EASE_OUT,
		EASE_IN_OUT,
		EASE_OUT_IN,
		EASE_IN_ELASTIC,
		EASE_OUT_ELASTIC,
		EASE_IN_BOUNCE,
		EASE_OUT_BOUNCE
	}

	public SolranorTweenTransition ()
	{

	}
	
	/// <summary>
	/// Any type without its own case, LINEAR included, falls to linear.
	/// </summary>
	public static TransitionFunction getTransitionFunction(Type typeFunction) {
		switch (typeFunction) {
		case Type.EASE_IN:
			return new TransitionFunction (easeIn);
		case Type.EASE_OUT:
			return new TransitionFunction (easeOut);
		case Type.EASE_IN_OUT:
			return new TransitionFunction (easeInOut);
		case Type.EASE_OUT_IN:
			return new TransitionFunction (easeOutIn);
		case Type.EASE_IN_ELASTIC:
			return new TransitionFunction (easeInElastic);
		case Type.EASE_OUT_ELASTIC:
			return new TransitionFunction (easeOutElastic);
		case Type.EASE_IN_BOUNCE:
			return new TransitionFunction (easeInBounce);
		case Type.EASE_OUT_BOUNCE:
			return new TransitionFunction (easeOutBounce);
		default:
			return new TransitionFunction (linear);
		}
	}

	public static float linear(float ratio){
		return ratio;
	}

	public static float easeIn(float ratio) {
		return ratio * ratio * ratio;
	}

	public static float easeOut(float ratio) {
		// Shifting ratio to ratio-1 gives (r-1)^3+1: easeOut(0.5) is -0.125 + 1 = 0.875.
		ratio--;
		return ratio * ratio * ratio + 1;
	}

	public static float easeInOut(float ratio) {
		return easeCombined (easeIn, easeOut, ratio);
	}
	
	public static float easeOutIn(float ratio) {
		return easeCombined (easeOut, easeIn, ratio);
	}

	public static float easeInElastic(float ratio) {
		// Exact 0 and 1 are returned unchanged, so the curve starts and ends exactly.
		if (ratio == 0 || ratio == 1)
			return ratio;

		float period = 0.6f;
		float s = period / 6.2f;
		float t = ratio - 1;
		return -1.0f * Mathf.Pow (2.0f, 10.0f * t) * Mathf.Sin ((t - s) * (2 * Mathf.PI) / period);
	}
	
	public static float easeOutElastic(float ratio) {
		if (ratio == 0 || ratio == 1) {
			return ratio;
		}

		float period = 0.4f;
		float s = period / 4f;
		float t = ratio;
		return Mathf.Pow (2, -10 * t) * Mathf.Sin (( t - s) * (2 * Mathf.PI) / period) + 1;
	}

	public static float easeInBounce(float ratio) {
		// Mirrors easeOutBounce: easeInBounce(0.25) = 1 - easeOutBounce(0.75).
		return (1.0f - easeOutBounce (1.0f - ratio));
	}
	
	public static float easeOutBounce(float ratio) {
		float S = 7.5625f;
		float P = 2.75f;
		float result = 0;
		// Each branch is a parabola on its own slice of ratio; at ratio 1 the last branch gives
		// 7.5625 * (1 - 2.625/2.75)^2 + 0.984375 = 1.
		if (ratio < (1 / P)) {
			result = S * Mathf.Pow (ratio, 2);
		} else {
			if (ratio < (2 / P)) {
				ratio -= (1.5f / P);
				result = S * Mathf.Pow (ratio, 2) + 0.75f;
			} else {
				if (ratio < (2.5f / P)) {
					ratio -= (2.25f / P);
					result = S * Mathf.Pow (ratio, 2) + 0.9375f;
				} else {
					ratio -= (2.625f / P);
					result = S * Mathf.Pow (ratio, 2) + 0.984375f;
				}
			}
		}
		
		return result;
	}

	static float easeCombined(TransitionFunction startFunction, TransitionFunction endFunction, float ratio) {
		// The first half squeezes startFunction onto 0 to 0.5 and the second half squeezes
		// endFunction onto 0.5 to 1: easeInOut(0.25) = 0.5 * easeIn(0.5) = 0.0625, and
		// easeInOut(0.75) = 0.5 * easeOut(0.5) + 0.5 = 0.9375.
		if (ratio < 0.5f)
			return 0.5f * startFunction (ratio * 2);
		else	
			return 0.5f * endFunction ((ratio - 0.5f) * 2) + 0.5f;
	}
}
