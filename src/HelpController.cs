/*
 * Tutorial overlay that forwards touches to the player in two stages. First only right-half
 * touches count, numDirDown times. Then the hint switches and only left-half touches count,
 * numJumpDown times. After that the game is started and the overlay destroys itself.
 */
using UnityEngine;

public class HelpController : MonoBehaviour {

  public GameObject dirImage;
  public GameObject dirText;
  public GameObject jumpImage;
  public GameObject jumpText;
  public int numDirDown;
  public int numJumpDown;

  private bool isDirHelp;

  // Use this for initialization
  void Start () {
    isDirHelp = true;
  }

  // Update is called once per frame
  void Update () {
	
  }

  void OnDestroy () {
    SolranorTouchManager touchManager = FindObjectOfType<SolranorTouchManager>();
    if (touchManager != null) {
      touchManager.removeTouchDownEvent(touchDown);
    }
  }

  void OnEnable () {
    // Subscribes on each enable, not in Start, and hides the jump hint so the overlay opens on the
    // direction hint.
    SolranorTouchManager touchManager = FindObjectOfType<SolranorTouchManager>();
    if (touchManager != null) {
      touchManager.addTouchDownEvent(touchDown);
    }
    jumpImage.SetActive(false);
    jumpText.SetActive(false);
  }

  void touchDown (Vector2 pos, int fingerId) {
    // Touches on the wrong half are ignored and never reach the player. A touch exactly on the
    // midline passes in either stage.
    if (isDirHelp) {
      if (pos.x < Screen.width*0.5f) {
        return;
      }
    } else if (pos.x > Screen.width*0.5f) {
      return;
    }
    PlayerController.getInstance().touchDown(pos, fingerId);
    if (isDirHelp) {
      numDirDown--;
      // Leaving the direction stage swaps the visible hint from the direction pair to the jump
      // pair.
      if (numDirDown == 0) {
        isDirHelp = false;
        jumpImage.SetActive(true);
        jumpText.SetActive(true);
        dirImage.SetActive(false);
        dirText.SetActive(false);
      }
    } else {
      numJumpDown--;
      if (numJumpDown == 0) {
        GameDataManager.getInstance().setGameStart();
        Destroy(gameObject);
      }
    }
  }
}
