/// <summary>
/// Wraps the billing store for the gold character and no-ads products, and turns each confirmed
/// purchase into an unlock. Buying and restoring both end in unlock. The gold character is first
/// granted through the skin controller, then its listeners are told; no ads goes to the ads
/// manager. An unpaid purchase or unknown product unlocks nothing.
/// </summary>
public class IapManager
{
	public const string GOLD_CHARACTER = "gold_character";
	public const string NO_ADS = "no_ads";
	private static IapManager instance;

	public delegate void GoldCharacterBuyListener();
	private event GoldCharacterBuyListener goldCharacterBuyListeners = delegate {};

	protected IapManager (){
	}

	public static IapManager getInstance () {
		if (instance == null) instance = new IapManager();
		return instance;
	}

	public void buyGoldCharacter(){
		BillingStore.current.purchase(GOLD_CHARACTER, delegate (bool paid) {
			if (paid) unlock(GOLD_CHARACTER);
		});
	}

	public void buyNoAds(){
		BillingStore.current.purchase(NO_ADS, delegate (bool paid) {
			if (paid) unlock(NO_ADS);
		});
	}

	/// <summary>
	/// What the store says is owned is unlocked as if it were bought now.
	/// </summary>
	public void restorePurchases(){
		BillingStore.current.restore(delegate (string[] owned) {
			foreach (string product in owned) {
				unlock(product);
			}
		});
	}

	public string getPriceGold(){
		return BillingStore.current.price(GOLD_CHARACTER);
	}

	public void addGoldCharacterBuyListener(GoldCharacterBuyListener listener){
		goldCharacterBuyListeners += listener;
	}

	public void removeGoldCharacterBuyListener(GoldCharacterBuyListener listener){
		goldCharacterBuyListeners -= listener;
	}

	private void unlock(string product){
		if (product == GOLD_CHARACTER) {
			PlayerSkinController.getInstance().buyGoldCharacter();
			goldCharacterBuyListeners();
		} else if (product == NO_ADS) {
			AdsManager.getInstance().setNoAds();
		}
	}
}
