/*
 * Runs the intro of the new-character scene. It shows the current menu sprite, waits mTimeWait,
 * then grows the object from zero to full scale with an elastic ease while spinning it
 * mNumCircleAnim full turns. It also plays a sound, hides the banner and offers a home action back
 * to the game scene.
 */
using UnityEngine;

public class NewCharacterController : MonoBehaviour {

  public GameObject mCharacter;
  public float mTimeWait;
  public float mTimeAnim;
  public int mNumCircleAnim;

  // Use this for initialization
  void Start () {
    // Starts at zero scale so the object stays invisible until endWait.
    transform.localScale = new Vector3(0, 0, 1);
    mCharacter.GetComponent<SpriteRenderer>().sprite = PlayerSkinController.getInstance().getMenuSprite();
    SolranorTweenBase tweenBase = new SolranorTweenBase(gameObject, mTimeWait, 1, SolranorTweenTransition.linear);
    tweenBase.addEndTweenEvent(endWait);
    tweenBase.start();
    SolranorMusicManager.getInstance().play("newCharacterScene");
    AdsManager.getInstance().hideBanner();
  }

  void Update () {
	
  }

  void OnDestroy () {
    SolranorTweenManager.getInstance().removeTweens(gameObject);
  }

  public void homeDown () {
    SolranorAutoFade.LoadLevel(Setting.SCENE_GAME, Setting.FADE_OUT, Setting.FADE_IN, Color.white);
  }

  void endWait () {
    SolranorTweenScale tweenScale = new SolranorTweenScale(gameObject, mTimeAnim, 1, 1, SolranorTweenTransition.easeOutElastic);
    tweenScale.start();
    // Spins whole turns only; for example, mNumCircleAnim 3 gives 1080 degrees.
    SolranorTweenRotate tweenRotate = new SolranorTweenRotate(gameObject, mTimeAnim, 360*mNumCircleAnim, SolranorTweenTransition.easeOut);
    tweenRotate.start();
  }
}
