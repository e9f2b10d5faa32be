/*
 * Shows the effect canvas when the game ends and blinks it: blinkEffectImage fades to alpha1 over
 * timeAlpha1, then to 0 over timeAlpha0.
 */
using UnityEngine;

public class CanvasEffectController : MonoBehaviour {
  
  public GameObject blinkEffectImage;
  public float alpha1;
  public float timeAlpha1;
  public float timeAlpha0;

  private Canvas mEffectCanvas;

  // Use this for initialization
  void Start () {
    mEffectCanvas = GetComponent<Canvas>();
    // The canvas starts hidden and only becomes visible through gameOver.
    gameObject.SetActive(false);
    GameDataManager.getInstance().addGameOverEvent(gameOver);
  }

  void OnDestroy() {
    // Unsubscribes so the game-over event no longer reaches this destroyed object.
    GameDataManager.getInstance().removeGameOverEvent(gameOver);
  }

  private void gameOver() {
    gameObject.SetActive(true);
    SolranorTweenCombine tween = new SolranorTweenCombine(blinkEffectImage, false);

    tween.addTween(SolranorTweenAlpha.createTween(blinkEffectImage, timeAlpha1, alpha1, SolranorTweenTransition.linear));
    tween.addTween(SolranorTweenAlpha.createTween(blinkEffectImage, timeAlpha0, 0, SolranorTweenTransition.linear));

    tween.start();
  }
}
