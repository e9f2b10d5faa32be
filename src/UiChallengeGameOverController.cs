/*
 * Plays the challenge-completed sequence as a chain of timer tweens, where each end event starts
 * the next step. After timeWaitBegin the panel, title, detail and goal image fade in, and after
 * timeGoalCompleted they all fade out. After timeWaitToNewGoal the next goal is requested; if
 * there is one, its title and detail are shown for timeGoalNew and then faded out. endEnd then
 * either returns to the game-over menu through UiCanvasController or, if newGoalInit gave a
 * sprite, shows a spinning new-character reveal. Its play button clears the sprite and calls
 * endEnd again.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiChallengeGameOverController : MonoBehaviour {

  public GameObject mainImage;
  public GameObject title;
  public GameObject detail;
  public GameObject goalImage;
  public GameObject newCharacterText;
  public GameObject newCharacterSprite;
  public GameObject newCharacterRoot;
  public GameObject playBytton;
  public float timeWaitBegin;
  public float timeAlpha;
  public float timeGoal;
  public float timeGoalCompleted;
  public float timeWaitToNewGoal;
  public float timeGoalNew;

  /// <summary>
  /// Sprite from newGoalInit. Non-null means a character reveal is due; playDown resets it to null
  /// so the next endEnd leaves the screen.
  /// </summary>
  private Sprite mSpriteGoal;

  // Use this for initialization
  void Start () {
    initData();
    // Everything starts fully transparent so the first fades start from invisible.
    Color alpha0 = new Color(1f, 1f, 1f, 0);
    mainImage.GetComponent<Image>().color = alpha0;
    title.GetComponent<Text>().color = alpha0;
    detail.GetComponent<Text>().color = alpha0;
    goalImage.GetComponent<Image>().color = alpha0;
    // Idle tween used as a delay: after timeWaitBegin it calls endTweenWaitToBegin.
    SolranorTweenBase tweenBaseBegin = new SolranorTweenBase(gameObject, timeWaitBegin, 1, SolranorTweenTransition.linear);
    tweenBaseBegin.addEndTweenEvent(endTweenWaitToBegin);
    tweenBaseBegin.start();
  }

  void Update () {
	
  }

  void initData() {
    // Shows the goal index plus one, so index 0 reads CHALLENGE 1.
    title.GetComponent<Text>().text = "CHALLENGE "+(GoalManager.getInstance().currentIndexGoal()+1);
    detail.GetComponent<Text>().text = GoalManager.getInstance().getName();
  }

  void endTweenWaitToBegin () {
    SolranorTweenBase tween = SolranorTweenAlpha.createTween(mainImage, timeAlpha, 1, SolranorTweenTransition.linear);
    tween.start();
    tween = SolranorTweenAlpha.createTween(title, timeAlpha, 1, SolranorTweenTransition.linear);
    tween.start();
    tween = SolranorTweenAlpha.createTween(detail, timeAlpha, 1, SolranorTweenTransition.linear);
    tween.start();
    // The goal image's fade is grouped behind an idle timeGoal tween in a combined tween instead
    // of starting at once.
    SolranorTweenCombine tweenCombine = new SolranorTweenCombine(gameObject, false);
    SolranorTweenBase tweenBase =  new SolranorTweenBase(goalImage, timeGoal, 1, SolranorTweenTransition.linear);
    tweenCombine.addTween(tweenBase);
    tween = SolranorTweenAlpha.createTween(goalImage, timeAlpha, 1, SolranorTweenTransition.linear);
    tweenCombine.addTween(tween);
    tweenCombine.start();
    // This timer runs alongside the fades above and counts from the start of this step, not from
    // their end.
    tweenBase = new SolranorTweenBase(goalImage, timeGoalCompleted, 1, SolranorTweenTransition.linear);
    tweenBase.addEndTweenEvent(endTweenWaitCompleted);
    tweenBase.start();
    SolranorMusicManager.getInstance().play("challengeComplete");
  }

  void endTweenWaitCompleted () {
    SolranorTweenBase tween = SolranorTweenAlpha.createTween(mainImage, timeAlpha, 0, SolranorTweenTransition.linear);
    tween.start();
    tween = SolranorTweenAlpha.createTween(title, timeAlpha, 0, SolranorTweenTransition.linear);
    tween.start();
    tween = SolranorTweenAlpha.createTween(detail, timeAlpha, 0, SolranorTweenTransition.linear);
    tween.start();
    tween = SolranorTweenAlpha.createTween(goalImage, timeAlpha, 0, SolranorTweenTransition.linear);
    tween.start();
    // Idle timer of timeWaitToNewGoal before the next goal is requested.
    SolranorTweenBase tweenBase = new SolranorTweenBase(goalImage, timeWaitToNewGoal, 1, SolranorTweenTransition.linear);
    tweenBase.addEndTweenEvent(endTweenWaitToNewGoal);
    tweenBase.start();
  }

  void endTweenWaitToNewGoal () {
    // newGoalInit runs before isGoal is checked, and its sprite is kept for endEnd whether or not
    // a next goal exists.
    mSpriteGoal = GoalManager.getInstance().newGoalInit();
    if (GoalManager.getInstance().isGoal()) {
      initData();
      SolranorTweenBase tween = SolranorTweenAlpha.createTween(mainImage, timeAlpha, 1, SolranorTweenTransition.linear);
      tween.start();
      tween = SolranorTweenAlpha.createTween(title, timeAlpha, 1, SolranorTweenTransition.linear);
      tween.start();
      tween = SolranorTweenAlpha.createTween(detail, timeAlpha, 1, SolranorTweenTransition.linear);
      tween.start();
      SolranorTweenBase tweenBase = new SolranorTweenBase(gameObject, timeGoalNew, 1, SolranorTweenTransition.linear);
      tweenBase.addEndTweenEvent(endTweenNewGoal);
      tweenBase.start(); 
    } else {
      // With no next goal, the second title card is skipped and endEnd runs at once.
      endEnd();
    }
  }

  void endTweenNewGoal () {
    SolranorTweenBase tween = SolranorTweenAlpha.createTween(mainImage, timeAlpha, 0, SolranorTweenTransition.linear);
    tween.start();
    tween = SolranorTweenAlpha.createTween(title, timeAlpha, 0, SolranorTweenTransition.linear);
    tween.start();
    tween = SolranorTweenAlpha.createTween(detail, timeAlpha, 0, SolranorTweenTransition.linear);
    tween.start();
    // Waits timeAlpha, the fade length, so the fade-out ends as endEnd begins.
    SolranorTweenBase tweenBase = new SolranorTweenBase(gameObject, timeAlpha, 1, SolranorTweenTransition.linear);
    tweenBase.addEndTweenEvent(endEnd);
    tweenBase.start();
  }

  void endEnd () {
    // A first call without a sprite leaves through UiCanvasController. With a sprite the reveal
    // runs, and after playDown clears it the next call leaves too.
    if (mSpriteGoal == null) {
      UiCanvasController.getInstance().endChallengeScreen();
    } else {
      SolranorMusicManager.getInstance().play("newCharacterScene");
      newCharacterRoot.SetActive(true);
      newCharacterRoot.transform.localScale = new Vector3(0, 0, 1);
      newCharacterText.SetActive(true);
      newCharacterText.GetComponent<Text>().color = ColorBackgroundController.getInstance().wallColor;
      // Prints currentIndexGoal as it is, without the +1 that initData adds.
      newCharacterText.GetComponent<Text>().text = "NEW CHARACTER\n"+(GoalManager.getInstance().currentIndexGoal())+" CHALLENGES COMPLETED";
      newCharacterSprite.GetComponent<SpriteRenderer>().sprite = mSpriteGoal;
      // The reveal lasts 2 s: scale goes from 0 to 1 with an elastic ease, four full turns (1440
      // degrees), and the play button appears at 1 s.
      float timeScale = 2;
      SolranorTweenScale tweenScale = new SolranorTweenScale(newCharacterRoot.gameObject, timeScale, 1, 1, SolranorTweenTransition.easeOutElastic);
      tweenScale.start();
      SolranorTweenRotate tweenRotate = new SolranorTweenRotate(newCharacterRoot.gameObject, timeScale, 360*4, SolranorTweenTransition.easeOut);
      tweenRotate.start();
      SolranorTweenBase tweenBase = new SolranorTweenBase(playBytton, timeScale*0.5f, 1, SolranorTweenTransition.linear);
      tweenBase.addEndTweenEvent(showPlayButton);
      tweenBase.start();
    }
  }

  void showPlayButton () {
    playBytton.SetActive(true);
  }

  public void playDown () {
    // Presses after the sprite has been cleared are ignored, so the reveal closes only once.
    if (mSpriteGoal == null) {
      return;
    }
    mSpriteGoal = null;
    float timeScale = 0.2f;
    SolranorTweenScale tweenScale = new SolranorTweenScale(newCharacterRoot.gameObject, timeScale, 0, 0, SolranorTweenTransition.linear);
    tweenScale.start();
    tweenScale = new SolranorTweenScale(playBytton, timeScale, 0, 0, SolranorTweenTransition.linear);
    tweenScale.start();
    tweenScale = new SolranorTweenScale(newCharacterText, timeScale, 0, 0, SolranorTweenTransition.linear);
    tweenScale.start();
    // A 0.3 s timer with no target, so the 0.2 s shrinks finish before endEnd runs.
    SolranorTweenBase tweenBase = new SolranorTweenBase(null, timeScale+0.1f, 1, SolranorTweenTransition.linear);
    tweenBase.addEndTweenEvent(endEnd);
    tweenBase.start();
  }
}
