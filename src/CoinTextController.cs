/*
 * Shows the coin count in a Text. The count is read from the coin manager on Start and then
 * updated through the coin-up event. Each update also pulses the text by scaling it to scaleAnim
 * and back to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinTextController : MonoBehaviour {

  public float scaleAnim;
  public float scaleTime;

  // Use this for initialization
  void Start () {
    CoinManager.getInstance().addCoinUpEvent(setCoinNum);
    GetComponent<Text>().text = ""+CoinManager.getInstance().getCoinNum();
  }

  void Update () {

  }

  /// <summary>
  /// Removes the handler added in Start.
  /// </summary>
  void OnDestroy() {
    CoinManager.getInstance().removeCoinUpEvent(setCoinNum);
  }

  public void setCoinNum (int score) {
    GetComponent<Text>().text = ""+score;
    SolranorTweenCombine tween = new SolranorTweenCombine(gameObject, false);

    tween.scaleTo(scaleAnim, scaleAnim, scaleTime, SolranorTweenTransition.linear);   
    tween.scaleTo(1     , 1     , scaleTime, SolranorTweenTransition.linear);   

    tween.start();

  }

}
