using UnityEngine;

public class CoinManager
{
	private const string COIN_NUM = "CoinManager.COIN_NUM";
	private static CoinManager instance;

	public delegate void CoinUpListener(int count);
	private event CoinUpListener coinUpListeners = delegate {};

	protected CoinManager (){
	}

	public static CoinManager getInstance () {
		if (instance == null) instance = new CoinManager();
		return instance;
	}

	public int getCoinNum(){
		return PlayerPrefs.GetInt(COIN_NUM, 0);
	}

	/// <summary>
	/// One gem collected: the listeners hear the new count.
	/// </summary>
	public void coinUp(){
		addCoin(1);
		coinUpListeners(getCoinNum());
	}

	/// <summary>
	/// Changes the count without telling the listeners (a gift, a reward, a character bought).
	/// </summary>
	public void addCoin(int num){
		PlayerPrefs.SetInt(COIN_NUM, getCoinNum() + num);
	}

	public void addCoinUpEvent(CoinUpListener coinUpListener){
		coinUpListeners += coinUpListener;
	}

	public void removeCoinUpEvent(CoinUpListener coinUpListener){
		coinUpListeners -= coinUpListener;
	}
}
