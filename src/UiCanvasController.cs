/*
 * Switches the scene's UI canvases between main menu, gameplay, help, challenge and game-over.
 * Start shows only the main menu and subscribes to game start and game over. Starting the game or
 * showing help activates the game canvas and destroys the main menu 2.5 seconds later. A static
 * instance, set in Awake, lets other scripts reach it; for example, the challenge screen returns
 * through endChallengeScreen.
 */
using UnityEngine;
using System.Collections;

public class UiCanvasController : MonoBehaviour {

  public Canvas mainMenu;
  public Canvas gameMenu;
  public Canvas gameOverMenu;
  public Canvas help;
  public Canvas challenge;
  public delegate void ShowHelpListener();
  /// <summary>
  /// Starts with an empty delegate so showHelp can invoke it when nobody has subscribed.
  /// </summary>
  private event ShowHelpListener showHelpListeners = delegate  { };

  private static UiCanvasController instance;

  public static UiCanvasController getInstance() {
    return instance;
  }

  void Awake () {
    // Set in Awake so the instance exists before other scripts' Start methods ask for it.
    instance = this;
  }


  // Use this for initialization
  void Start () {
    GameDataManager.getInstance().addGameStartEvent(gameStart);
    GameDataManager.getInstance().addGameOverEvent(gameOver);
    mainMenu.gameObject.SetActive(true);
    gameMenu.gameObject.SetActive(false);
    gameOverMenu.gameObject.SetActive(false);
    help.gameObject.SetActive(false);
    challenge.gameObject.SetActive(false);
    AdsManager.getInstance();
    AdsManager.getInstance().showBanner();
    AchievManager.getInstance();
    SocialManager.getInstance();
  }

  void Update () {
	
  }

  void OnDestroy () {
    GameDataManager.getInstance().removeGameStartEvent(gameStart);
    GameDataManager.getInstance().removeGameOverEvent(gameOver);
  }

  public void addShowHelpEvent (ShowHelpListener showHelpListener) {
    showHelpListeners += showHelpListener;
  }
  
  public void removeShowHelpEvent (ShowHelpListener showHelpListener) {
    showHelpListeners -= showHelpListener;
  }

  public void endChallengeScreen () {
    challenge.gameObject.SetActive(false);
    gameOverMenu.gameObject.SetActive(true);
  }

  public void showHelp () {
    help.gameObject.SetActive(true);
    // The main menu stays up for 2.5 s before deleteMainMenu destroys it.
    StartCoroutine(deleteMainMenu());
    gameMenu.gameObject.SetActive(true);
    showHelpListeners();
  }

  void gameStart () {
    StartCoroutine(deleteMainMenu());
    gameMenu.gameObject.SetActive(true);
    // The help canvas is destroyed outright on game start rather than hidden.
    Destroy(help.gameObject);
  }

  void gameOver () {
    // A completed goal shows the challenge canvas first, which later calls endChallengeScreen to
    // reach the game-over menu.
    if (GoalManager.getInstance().isGoalCompleted()) {
      challenge.gameObject.SetActive(true);
    } else {
      gameOverMenu.gameObject.SetActive(true);
    }
  }

  IEnumerator deleteMainMenu () {
    yield return new WaitForSeconds(2.5f);
    Destroy(mainMenu.gameObject);
  }

  IEnumerator gameOverMenuStart () {
    yield return new WaitForSeconds(3.5f);
    gameOverMenu.gameObject.SetActive(true);
  }
}
