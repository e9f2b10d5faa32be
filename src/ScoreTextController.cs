/*
 * Live score label that is cleared on Start and rewritten by every set-score event. The handler is
 * removed on destroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreTextController : MonoBehaviour {

  // Use this for initialization
  void Start () {
    GetComponent<Text>().text = "";
    ScoreManager.getInstance().addSetScoreEvent(setScore);
  }

  void Update () {

  }

  void OnDestroy() {
    ScoreManager.getInstance().removeSetScoreEvent(setScore);
  }

  public void setScore (int score) {
    GetComponent<Text>().text = ""+score;
  }
}
