/*
 * Gives the object a scale pulse when it starts: it queues a scale to scaleEnd and a scale back to
 * 1, each lasting scaleTime.
 */
using UnityEngine;

public class AlwayScaleController : MonoBehaviour {
  
  public float scaleEnd;
  public float scaleTime;

  // Use this for initialization
  void Start () {
    SolranorTweenCombine tween = new SolranorTweenCombine(gameObject, true);

    tween.scaleTo(scaleEnd, scaleTime, SolranorTweenTransition.linear);   
    tween.scaleTo(1, scaleTime, SolranorTweenTransition.linear);   

    tween.start();
  }

  void Update () {
	
  }

  void OnDestroy () {
    // Stops this object's tweens so none keep running after it is destroyed.
    SolranorTweenManager.getInstance().removeTweens(gameObject);
  }
}
