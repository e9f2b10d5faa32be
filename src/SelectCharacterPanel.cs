/*
 * Horizontal character carousel for choosing a skin. Start builds one sprite icon per character,
 * spaced deltaCharacterX apart under this object, and scrolls so the saved skin sits at x 0. Each
 * frame, horizontal movement of mTargetGameObject is scaled by numRectInUnit and applied to this
 * row, clamped to the row's ends. The icon nearest x 0 becomes current. The current icon is moved
 * to a fixed holder, enlarged and drawn on top, and one action button is shown for it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SelectCharacterPanel : MonoBehaviour {

  public RectTransform mTargetGameObject;
  public Button playButton;
  public Button lockButton;
  public Button chellengeButton;
  public Button buyButton;
  public float scaleBegin;
  public float deltaCharacterX;
  public float numRectInUnit;
  public Color colorLockCharacter;
  public float timeScale;
  public Text bonusText;
  public float yPos;

  /// <summary>
  /// Holder fixed at (0, yPos). The current icon is parented to it so it stays centred while the
  /// row slides.
  /// </summary>
  private GameObject mActiveCharacter;
  /// <summary>
  /// Target x from the previous frame; Update applies only the change since then.
  /// </summary>
  private float mOldPos;
  private List<GameObject> mIcons;
  /// <summary>
  /// Scroll limits: mMaxX 0 centres the first icon, and mMinX centres the last.
  /// </summary>
  private float mMinX, mMaxX;
  /// <summary>
  /// mOldActiveCharaterIndex is -1 until the first icon has been highlighted.
  /// </summary>
  private int mCurrent, mOldActiveCharaterIndex;

  // Use this for initialization
  void Start () {
    mIcons = new List<GameObject>();
    mActiveCharacter = new GameObject("activeCharacter");
    mActiveCharacter.transform.position = new Vector3(0, yPos, 0);
    mCurrent = PlayerSkinController.getInstance().getCurrentIndex();
    // Places the row so the saved index sits at x 0; for example, index 2 with spacing 3 gives x
    // -6.
    transform.position = new Vector3(-mCurrent*deltaCharacterX, yPos, 0); 
    for (int i = 0; i < PlayerSkinController.getInstance().getNumCharacters(); i++) {
      GameObject icon = new GameObject("characterIcon");
      icon.transform.SetParent(gameObject.transform);
      icon.transform.localPosition = new Vector3(i*deltaCharacterX, 0, 0);
      icon.transform.localScale = new Vector3(scaleBegin, scaleBegin, 1);
      SpriteRenderer sp = icon.AddComponent<SpriteRenderer>();
      sp.sprite = PlayerSkinController.getInstance().getMenuSprite(i);
      // Icons that are neither isOpen nor isPay are tinted colorLockCharacter.
      if (!PlayerSkinController.getInstance().isOpen(i) && !PlayerSkinController.getInstance().isPay(i)) {
        sp.color = colorLockCharacter;
      }
      mIcons.Add(icon);
    }
    mOldPos = mTargetGameObject.position.x;
    // For example, with 5 characters and spacing 3, mMinX is -12, so the last icon can reach x 0.
    mMinX = -deltaCharacterX*(PlayerSkinController.getInstance().getNumCharacters()-1);
    mMaxX = 0;
    mOldActiveCharaterIndex = -1;
    updateCharacterSpriteActive();
    AdsManager.getInstance().hideBanner();
    Debug.Log("SelectPNEL.START");
    // The buy listener refreshes the buttons and is removed in OnDestroy.
    IapManager.getInstance().addGoldCharacterBuyListener(buyGoldCharacter);
  }

  void OnDestroy() {
    Debug.Log("SelectPNEL.OnDestroy");
    IapManager.getInstance().removeGoldCharacterBuyListener(buyGoldCharacter);
  }

  void Update () {
    // Moves the row by the target's x change since last frame times numRectInUnit; a 10-unit drag
    // with numRectInUnit 0.1 moves it 1 unit.
    float newX = transform.position.x+(mTargetGameObject.position.x-mOldPos)*numRectInUnit;

    newX = Mathf.Clamp(newX, mMinX, mMaxX);
    transform.position = new Vector3(newX, yPos, 0);

    mOldPos = mTargetGameObject.position.x;

    // Rounds |x| divided by the spacing to the nearest index. With spacing 3, x -4.4 gives
    // (4.4+1.5)/3 = 1.96, which truncates to 1, while x -4.6 gives 2.03, which truncates to 2.
    setCurrent((int)((Mathf.Abs(newX)+deltaCharacterX*0.5f)/deltaCharacterX));
  }

  public void homeDown () {
    Debug.Log("homeDown");
    SolranorAutoFade.LoadLevel(Setting.SCENE_GAME, Setting.FADE_OUT, Setting.FADE_IN, Color.white);
  }

  public void playDown () {
    Debug.Log("playDown");
    homeDown();
    // The scene load is requested first, then mCurrent is stored as the chosen skin.
    PlayerSkinController.getInstance().setCurrentIndex(mCurrent);
  }

  public void buyDown () {
    IapManager.getInstance().buyGoldCharacter();
  }

  public void restoreDown () {
    IapManager.getInstance().restorePurchases();
  }

  private void setCurrent (int current) {
    // Because Update clamps x to mMinX, the index reaching here is at most count-1: with 5 icons,
    // (12+1.5)/3 = 4.5 gives 4.
    current = Mathf.Clamp(current, 0, mIcons.Count);

    if (mCurrent == current) {
      return;
    }
    mCurrent = current;
    updateCharacterSpriteActive();
  }

  private void updateCharacterSpriteActive () {
    // Returns the previous icon to its slot in the row, stops its tweens, puts it behind and
    // shrinks it back to scaleBegin.
    if (mOldActiveCharaterIndex >= 0) {
      GameObject oldIcon = mIcons[mOldActiveCharaterIndex];
      SolranorTweenManager.getInstance().removeTweens(oldIcon);
      oldIcon.transform.parent = transform;
      oldIcon.transform.localPosition = new Vector3(mOldActiveCharaterIndex*deltaCharacterX, 0, 0);
      oldIcon.GetComponent<SpriteRenderer>().sortingOrder = 0;
      SolranorTweenScale tweenScale = new SolranorTweenScale(oldIcon, timeScale, 
        scaleBegin, scaleBegin, SolranorTweenTransition.linear);
      tweenScale.start();
    }
    mOldActiveCharaterIndex = mCurrent;
    GameObject icon = mIcons[mCurrent];
    icon.transform.parent = mActiveCharacter.transform;
    icon.transform.localPosition = new Vector3(0, 0, 0);
    // Cancels a shrink still running from this icon's last deselection, so only the grow tween
    // drives its scale.
    SolranorTweenManager.getInstance().removeTweens(icon);
    SolranorTweenScale tweenScale2 = new SolranorTweenScale(icon, timeScale, 
      1, 1, SolranorTweenTransition.linear);
    tweenScale2.start();
    icon.GetComponent<SpriteRenderer>().sortingOrder = 1;
    updateUi();
  }

  /// <summary>
  /// Hides every action control, then shows one of them by priority: isOpen gives play, isChallenge
  /// gives the challenge button, isPay gives buy with price and bonus text, and otherwise lock is
  /// shown.
  /// </summary>
  private void updateUi () {
    playButton.gameObject.SetActive(false);
    lockButton.gameObject.SetActive(false);
    chellengeButton.gameObject.SetActive(false);
    buyButton.gameObject.SetActive(false);
    bonusText.gameObject.SetActive(false);
    if (PlayerSkinController.getInstance().isOpen(mCurrent)) {
      playButton.gameObject.SetActive(true);
    } else if (PlayerSkinController.getInstance().isChallenge(mCurrent)) {
      chellengeButton.gameObject.SetActive(true);
      Text chellengeText = chellengeButton.GetComponentInChildren<Text>();
      // The label is getChallengeOpen's value for this character's challenge number, with
      // CHALLENGES on the next line.
      chellengeText.text = ""+(GoalManager.getInstance().getChallengeOpen(PlayerSkinController.getInstance().getChallengeNumber(mCurrent)))+
        "\nCHALLENGES";
    } else if (PlayerSkinController.getInstance().isPay(mCurrent)) {
      buyButton.gameObject.SetActive(true);
      bonusText.gameObject.SetActive(true);
      Text buyText = buyButton.GetComponentInChildren<Text>();
      buyText.text = IapManager.getInstance().getPriceGold();
    } else {
      lockButton.gameObject.SetActive(true);
    }
  }

  /// <summary>
  /// Registered as the gold-character buy listener; it re-evaluates the buttons for the character
  /// now shown.
  /// </summary>
  public void buyGoldCharacter () {
    Debug.Log("SelectCharacterPanel.buyGoldCharacter");
    updateUi();
  }
}
