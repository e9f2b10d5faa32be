using UnityEngine;

public class AdsManager
{
	private const string NO_ADS = "AdsManager.NO_ADS";
	private static AdsManager instance;

	public delegate void RewardVideoComplete();

	protected AdsManager (){
	}

	public static AdsManager getInstance () {
		if (instance == null) instance = new AdsManager();
		return instance;
	}

	public void showBanner(){
		if (PlayerPrefs.GetInt(NO_ADS, 0) == 1) {
			return;
		}
		AdNetwork.showBanner();
	}

	public void hideBanner(){
		AdNetwork.hideBanner();
	}

	/// <summary>
	/// After "no ads" is bought the banner is no longer shown.
	/// </summary>
	public void setNoAds(){
		PlayerPrefs.SetInt(NO_ADS, 1);
		hideBanner();
	}

	public bool rewardVideoAvaible(){
		return AdNetwork.isRewardVideoReady();
	}

	/// <summary>
	/// The delegate runs only once the video was watched to its end.
	/// </summary>
	public void showRewardVideo(RewardVideoComplete rewardVideoComplete){
		AdNetwork.showRewardVideo(delegate (bool finished) {
			if (finished) {
				rewardVideoComplete();
			}
		});
	}
}
