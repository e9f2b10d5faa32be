/*
 * Each time the object is enabled, writes the stored best score into its Text, formatted as "BEST:
 * n".
 */
using UnityEngine;
using UnityEngine.UI;

public class BestScoreController : MonoBehaviour {

  // Use this for initialization
  void Start () {
	
  }

  void Update () {

  }

  void OnEnable () {
    GetComponent<Text>().text = "BEST: " + ScoreManager.getInstance().getBestScore();
  }

}
