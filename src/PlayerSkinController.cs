/*
 * Keeps the list of character skins and which are unlocked and selected, all stored in
 * PlayerPrefs. Unlock flags are keyed by each skin's menu sprite name, and the selected index by
 * its own key. SIMPLE skins unlock at random, GOAL skins one by one through openChallenge, and PAY
 * skins all together through buyGoldCharacter. Getters without an index read the selected skin,
 * and getInstance returns the instance set in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerSkinController : MonoBehaviour {
	private const string CURRENT_SKIN = "PlayerSkinController.current";
	private const string IS_SKIN_OPENED = "PlayerSkinController.isSkinOpened";
	public enum TypeSkin {SIMPLE, GOAL, PAY}
	
	private static PlayerSkinController instance;
	[System.Serializable]
	public class SkinData {
		[SerializeField] public Sprite gameSprite;
		[SerializeField] public Sprite menuSprite;
		[SerializeField] public TypeSkin type;
		[SerializeField] public GameObject particleManagerPrefab;
	}
	public GameObject particleManagerDefault;
	public SkinData[] skinDatas;
	private int mCurrent;
	
	public static PlayerSkinController getInstance() {
		return instance;
	}
	void Awake() {
		instance = this;
		mCurrent = PlayerPrefs.GetInt(CURRENT_SKIN, 0);
		// Restores the selection (default 0) and always marks skin 0 unlocked.
		PlayerPrefs.SetInt(getNamePref(0), 1);
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Only locked SIMPLE skins count; locked GOAL or PAY skins give false.
	/// </summary>
	public bool haveClosed() {
		for(int i=0;i<skinDatas.Length;i++) {
			if(!isOpen(i)&&isSimple(i)) {
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Unlocks and selects the first locked GOAL skin in array order; returns null when none
	/// remain.
	/// </summary>
	public Sprite openChallenge() {
		for(int i=0;i<skinDatas.Length;i++) {
			if(!isOpen(i)&&isChallenge(i)) {
				PlayerPrefs.SetInt(getNamePref(i), 1);
				setCurrentIndex(i);
				return getMenuSprite(i);
			}
		}
		return null;
	}
	
	/// <summary>
	/// Takes Setting.MAX_GEM unless it is a gift, then picks uniformly among locked SIMPLE skins;
	/// with none left the charge still applies and the selection stays as it was.
	/// </summary>
	public void openRandomCharacter(bool isGift) {
		if(!isGift) {
			CoinManager.getInstance().addCoin(-Setting.MAX_GEM);
		}
		List<int> ids = new List<int>();
		for(int i=0;i<skinDatas.Length;i++) {
			if(!isOpen(i)&&isSimple(i)) {
				ids.Add(i);
			}
		}
		if(ids.Count>0) {
			setCurrentIndex(ids[Random.Range(0, ids.Count)]);
			PlayerPrefs.SetInt(getNamePref(mCurrent), 1);
		}
	}
	
	public int getNumCharacters() {
		return skinDatas.Length;
	}
	public void setCurrentIndex(int current) {
		mCurrent = current;
		PlayerPrefs.SetInt(CURRENT_SKIN, mCurrent);
	}
	public int getCurrentIndex() {
		return mCurrent;
	}
	public bool isOpen(int index) {
		return PlayerPrefs.GetInt(getNamePref(index), 0) == 1;
	}
	public bool isChallenge(int index) {
		return skinDatas[index].type == TypeSkin.GOAL;
	}
	public bool isPay(int index) {
		return skinDatas[index].type == TypeSkin.PAY;
	}
	/// <summary>
	/// Counts GOAL skins before index: for types SIMPLE, GOAL, SIMPLE, GOAL, index 3 gives 1.
	/// </summary>
	public int getChallengeNumber(int index) {
		int num = 0;
		for(int i=0;i<index;i++) {
			if(isChallenge(i)) {
				num++;
			}
		}
		return num;
	}
	public Sprite getMenuSprite(int index) {
		return skinDatas[index].menuSprite;
	}
	public Sprite getGameSprite() {
		return skinDatas[mCurrent].gameSprite;
	}
	public Sprite getMenuSprite() {
		return skinDatas[mCurrent].menuSprite;
	}
	public GameObject getParticleManager() {
		return skinDatas[mCurrent].particleManagerPrefab;
	}
	public void buyGoldCharacter() {
		for(int i=0;i<skinDatas.Length;i++) {
			if(isPay(i)) {
				PlayerPrefs.SetInt(getNamePref(i), 1);
			}
		}
	}
	
	private bool isSimple(int index) {
		return skinDatas[index].type == TypeSkin.SIMPLE;
	}
	private string getNamePref(int index) {
		return IS_SKIN_OPENED+skinDatas[index].menuSprite.name;
	}
}
