/*
 * Each time the object is enabled, writes the current score into its Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreNowController : MonoBehaviour {

  // Use this for initialization
  void Start () {
	
  }

  void Update () {

  }

  void OnEnable () {
    GetComponent<Text>().text = ""+ScoreManager.getInstance().getScore();
  }

}
