/*
 * Toggles the music manager's mute flag from a button and swaps the button's resting, highlighted,
 * disabled and pressed sprites to match. The sprites are refreshed on Start, on each enable and
 * after every toggle, so they show the current mute state.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonSound : MonoBehaviour {

  public Button button;

  public Sprite normalTarget;
  public Sprite normalPressed;
  public Sprite muteTarget;
  public Sprite mutePressed;

  // Use this for initialization
  void Start () {
    updateState();
  }

  // Update is called once per frame
  void Update () {
	
  }

  void OnEnable () {
    updateState();
  }

  public void mutePress () {
    SolranorMusicManager.getInstance().setMute(!SolranorMusicManager.getInstance().isMute());
    updateState();
  }

  void updateState () {
    // Leaves the button unchanged when no music manager instance exists yet.
    if (SolranorMusicManager.getInstance() == null) {
      return;
    }
    SpriteState ss = new SpriteState();
    if (SolranorMusicManager.getInstance().isMute()) {
      ss.disabledSprite = muteTarget;
      ss.highlightedSprite = muteTarget;
      ss.pressedSprite = mutePressed;
      button.image.sprite = muteTarget;
    } else {
      ss.disabledSprite = normalTarget;
      ss.highlightedSprite = normalTarget;
      ss.pressedSprite = normalPressed;
      button.image.sprite = normalTarget;
    }
    button.spriteState = ss;
  }
}
