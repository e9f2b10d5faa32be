/*
 * Floating text that rises by deltaY over timeY, then fades out and destroys itself.
 */
using UnityEngine;

public class CoinUpTextController : MonoBehaviour {

  public float deltaY;
  public float timeY;
  public float procentTimeToStartAlpha;

  // Use this for initialization
  void Start () {
    SolranorTweenPosition tweenPos = new SolranorTweenPosition(gameObject, timeY, SolranorTweenTransition.easeOut);
    tweenPos.moveTo(transform.position.x, transform.position.y+deltaY);

    tweenPos.start();

    // Idle tween used as a timer. It ends after procentTimeToStartAlpha of timeY, after which the
    // fade begins; for example, 0.6 of 1 s gives 0.6 s.
    SolranorTweenBase tweenBaseWait = new SolranorTweenBase(gameObject, timeY*procentTimeToStartAlpha, 1, SolranorTweenTransition.linear);
    tweenBaseWait.addEndTweenEvent(waitToAlpha);
    tweenBaseWait.start();
  }

  void Update () {
	
  }

  void waitToAlpha () {
    // Fades over the remaining share of timeY, 0.4 s in the 1 s example, so the rise and the fade
    // finish together.
    SolranorTweenAlpha tweenAlpha = new SolranorTweenAlpha(gameObject, timeY*(1-procentTimeToStartAlpha), 0, SolranorTweenTransition.linear);
    tweenAlpha.addEndTweenEvent(endAlpha);
    tweenAlpha.start();
  }

  void endAlpha () {
    // Clears this object's tweens before destroying it.
    SolranorTweenManager.getInstance().removeTweens(gameObject);
    Destroy(gameObject);
  }
}
