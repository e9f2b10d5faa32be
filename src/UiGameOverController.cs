/*
 * Chooses which single reward button the game-over screen shows, using countdowns kept in
 * PlayerPrefs across games. Start tries a rewarded video first, then a free gift, then a
 * new-character offer, and destroys the buttons not chosen. The reward branches also remove
 * normalGameObjects. The button handlers grant gems, open links, share the score or show the
 * social screens.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UiGameOverController : MonoBehaviour
{
	public float timeWaitToNewCharaterSound;
	public UnityEngine.UI.Button newCharacterButton;
	public UnityEngine.UI.Button giftButton;
	public UnityEngine.UI.Button addGemButton;
	public UnityEngine.UI.Button rewardVideoButton;
	public int giftMin = 17;
	public int giftMax = 23;
	public int giftDefault = 4;
	public int characterMin = 12;
	public int characterMax = 17;
	public int characterDefault = 2;
	public GameObject[] normalGameObjects;
	public int minEffect;
	public int maxEffect;
	public GameObject effectPrefab;
	public int minRewardVideo;
	public int maxRewardVideo;
	public string facebookUrl;
	public string appstoreUrl;
	public string googlePlayUrl;
	private static string GIFT_NOW = "UiGameOverController.GIFT_NOW";
	private static string CHARACTER_NOW = "UiGameOverController.CHARACTER_NOW";
	private static string REWARD_VIDEO_NOW = "UiGameOverController.REWARD_VIDEO_NOW";

	private void Start ()
	{
		// On first run the video countdown starts at a random value from minRewardVideo to
		// maxRewardVideo. The integer Random.Range excludes its upper bound, hence the +1. The
		// countdown loses one per game over.
		int rewardVideoNow = PlayerPrefs.GetInt(UiGameOverController.REWARD_VIDEO_NOW, UnityEngine.Random.Range(this.minRewardVideo, this.maxRewardVideo + 1));
		rewardVideoNow--;
		PlayerPrefs.SetInt(UiGameOverController.REWARD_VIDEO_NOW, rewardVideoNow);
		UnityEngine.Debug.Log("rewarVideoNow = " + rewardVideoNow);
		// If no video is ready, the counter keeps falling below zero, so the video appears at the
		// first game over where one is available. It then resets to a new random count.
		if (rewardVideoNow <= 0 && AdsManager.getInstance().rewardVideoAvaible())
		{
			this.removeFacebookAndRate();
			UnityEngine.Object.Destroy(this.newCharacterButton);
			UnityEngine.Object.Destroy(this.giftButton);
			this.addGemButton.gameObject.SetActive(false);
			this.rewardVideoButton.gameObject.SetActive(true);
			PlayerPrefs.SetInt(UiGameOverController.REWARD_VIDEO_NOW, UnityEngine.Random.Range(this.minRewardVideo, this.maxRewardVideo + 1));
			return;
		}
		// The gift counter only ticks on game overs where the video was not offered. With
		// giftDefault 4, the count goes 3, 2, 1, 0, so the gift comes on the fourth such game.
		// After that it comes every 17 to 23 games with the defaults.
		int giftNow = PlayerPrefs.GetInt(UiGameOverController.GIFT_NOW, this.giftDefault);
		giftNow--;
		PlayerPrefs.SetInt(UiGameOverController.GIFT_NOW, giftNow);
		if (giftNow <= 0)
		{
			this.removeFacebookAndRate();
			UnityEngine.Object.Destroy(this.newCharacterButton);
			UnityEngine.Object.Destroy(this.rewardVideoButton);
			this.addGemButton.gameObject.SetActive(false);
			this.giftButton.gameObject.SetActive(true);
			PlayerPrefs.SetInt(UiGameOverController.GIFT_NOW, UnityEngine.Random.Range(this.giftMin, this.giftMax + 1));
			return;
		}
		// The new-character button shows only with at least Setting.MAX_GEM coins and haveClosed
		// true. Its sound plays after timeWaitToNewCharaterSound, through a timer tween.
		if (CoinManager.getInstance().getCoinNum() >= Setting.MAX_GEM && PlayerSkinController.getInstance().haveClosed())
		{
			this.removeFacebookAndRate();
			UnityEngine.Object.Destroy(this.giftButton);
			UnityEngine.Object.Destroy(this.addGemButton);
			UnityEngine.Object.Destroy(this.rewardVideoButton);
			this.newCharacterButton.gameObject.SetActive(true);
			SolranorTweenBase solranorTweenBase = new SolranorTweenBase(base.gameObject, this.timeWaitToNewCharaterSound, 1, SolranorTweenTransition.linear);
			solranorTweenBase.addEndTweenEvent(new SolranorTweenBase.EndTweenListener(this.playNewCharacter));
			solranorTweenBase.start();
			return;
		}
		// When no reward is due, all four reward buttons are removed and normalGameObjects stay.
		UnityEngine.Object.Destroy(this.newCharacterButton);
		UnityEngine.Object.Destroy(this.giftButton);
		UnityEngine.Object.Destroy(this.addGemButton);
		UnityEngine.Object.Destroy(this.rewardVideoButton);
	}

	public void giftDown ()
	{
		// Each gift also counts down the character counter, which starts at characterDefault 2, so
		// the second gift reaches zero. At zero, with haveClosed true, GameController gets a new
		// character instead of coins, and the counter resets to characterMin..characterMax.
		int characterNow = PlayerPrefs.GetInt(UiGameOverController.CHARACTER_NOW, this.characterDefault);
		characterNow--;
		PlayerPrefs.SetInt(UiGameOverController.CHARACTER_NOW, characterNow);
		if (characterNow <= 0 && PlayerSkinController.getInstance().haveClosed())
		{
			GameController gameController = UnityEngine.Object.FindObjectOfType<GameController>();
			gameController.newCharcterDown(true);
			PlayerPrefs.SetInt(UiGameOverController.CHARACTER_NOW, UnityEngine.Random.Range(this.characterMin, this.characterMax + 1));
			return;
		}
		// Otherwise the gift grants 20 coins, swaps in addGemButton, and spawns minEffect to
		// maxEffect-1 copies of effectPrefab at the parent's origin.
		CoinManager.getInstance().addCoin(20);
		this.giftButton.gameObject.SetActive(false);
		this.addGemButton.gameObject.SetActive(true);
		SolranorMusicManager.getInstance().play("gemGift");
		int numEffect = UnityEngine.Random.Range(this.minEffect, this.maxEffect);
		for (int i = 0; i < numEffect; i++)
		{
			GameObject effect = UnityEngine.Object.Instantiate(this.effectPrefab, new Vector3(0f, 0f, 0f), base.transform.rotation) as GameObject;
			effect.transform.SetParent(base.transform.parent);
			effect.transform.localPosition = new Vector3(0f, 0f, 0f);
			effect.SetActive(true);
		}
	}

	public void rewardVideoDown ()
	{
		AdsManager.getInstance().showRewardVideo(new AdsManager.RewardVideoComplete(this.rewardVideoComplete));
	}

	public void facebookDown ()
	{
		Application.OpenURL(this.facebookUrl);
	}

	public void rateDown ()
	{
		string url;
		// googlePlayUrl is used on Android, appstoreUrl on any other platform.
		if (Application.platform == RuntimePlatform.Android)
		{
			url = this.googlePlayUrl;
		}
		else
		{
			url = this.appstoreUrl;
		}
		Application.OpenURL(url);
	}

	public void shareDown ()
	{
		string text = "Wow! I Just Scored " + ScoreManager.getInstance().getScore() +
			" in #CrazySurvivors! Can You Beat Me? \n@studiogames - http://download.example/crazysurvivors";
		SolranorEngine.getInstance().share(text);
	}

	public void leadboardDown ()
	{
		SocialManager.getInstance().showLeadboard();
	}

	public void achieventsDown ()
	{
		SocialManager.getInstance().showAchievements();
	}

	private void playNewCharacter ()
	{
		SolranorMusicManager.getInstance().play("newCharaterMenu");
	}

	private void removeFacebookAndRate ()
	{
		for (int i = 0; i < this.normalGameObjects.Length; i++)
		{
			UnityEngine.Object.Destroy(this.normalGameObjects[i]);
		}
	}

	/// <summary>
	/// Passed to showRewardVideo as its completion callback; grants the same 20 coins and effects
	/// as a gift.
	/// </summary>
	private void rewardVideoComplete ()
	{
		CoinManager.getInstance().addCoin(20);
		this.rewardVideoButton.gameObject.SetActive(false);
		this.addGemButton.gameObject.SetActive(true);
		SolranorMusicManager.getInstance().play("gemGift");
		int numEffect = UnityEngine.Random.Range(this.minEffect, this.maxEffect);
		for (int i = 0; i < numEffect; i++)
		{
			GameObject effect = UnityEngine.Object.Instantiate(this.effectPrefab, new Vector3(0f, 0f, 0f), base.transform.rotation) as GameObject;
			effect.transform.SetParent(base.transform.parent);
			effect.transform.localPosition = new Vector3(0f, 0f, 0f);
			effect.SetActive(true);
		}
	}
}
