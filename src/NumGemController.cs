using UnityEngine;
using UnityEngine.UI;

public class NumGemController : MonoBehaviour {

  // Use this for initialization
  void Start () {
	
  }

  // Update is called once per frame
  void Update () {
	
  }

  void OnEnable () {
    GetComponent<Text>().text = ""+CoinManager.getInstance().getCoinNum()+"/"+Setting.MAX_GEM;
  }
}
