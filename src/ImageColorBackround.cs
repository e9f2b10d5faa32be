/*
 * Tints an Image, or if there is none a Text, with the shared wall or background colour while
 * keeping the component's own alpha. It reapplies the tint on every enable by calling Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageColorBackround : MonoBehaviour {

  public bool colorIsFloor;

  // Use this for initialization
  void Start () {
    // Does nothing when no colour controller exists.
    if (ColorBackgroundController.getInstance() == null) {
      return;
    }
    Color currentColor;
    if (colorIsFloor) {
      // colorIsFloor selects wallColor; otherwise backgroundColor is used.
      currentColor = ColorBackgroundController.getInstance().wallColor;
    } else {
      currentColor = ColorBackgroundController.getInstance().backgroundColor;
    }
    if (GetComponent<Image>() != null) {
      Color alphaColor = GetComponent<Image>().color;
      GetComponent<Image>().color = new Color(currentColor.r, currentColor.g, currentColor.b, alphaColor.a);
    } else if (GetComponent<Text>() != null) {
      Color alphaColor = GetComponent<Text>().color;
      GetComponent<Text>().color = new Color(currentColor.r, currentColor.g, currentColor.b, alphaColor.a);
    }
  }

  void OnEnable () {
    Start();
  }
}
