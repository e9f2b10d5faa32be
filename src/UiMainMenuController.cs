/*
 * Hides the main menu once a game starts or the help screen is shown. Both events call gameStart,
 * which deactivates every entry in mainMenuObjects. gameOver is subscribed but does nothing. The
 * no-ads button starts the in-app purchase.
 */
using UnityEngine;

public class UiMainMenuController : MonoBehaviour
{
	public GameObject[] mainMenuObjects;

	private void Start ()
	{
		GameDataManager.getInstance().addGameOverEvent(new GameDataManager.GameOverListener(this.gameOver));
		GameDataManager.getInstance().addGameStartEvent(new GameDataManager.GameStartListener(this.gameStart));
		UiCanvasController.getInstance().addShowHelpEvent(new UiCanvasController.ShowHelpListener(this.gameStart));
	}

	public void noAdsDown ()
	{
		IapManager.getInstance().buyNoAds();
	}

	/// <summary>
	/// Removes the same three listeners that Start added.
	/// </summary>
	private void OnDestroy ()
	{
		GameDataManager.getInstance().removeGameOverEvent(new GameDataManager.GameOverListener(this.gameOver));
		GameDataManager.getInstance().removeGameStartEvent(new GameDataManager.GameStartListener(this.gameStart));
		UiCanvasController.getInstance().removeShowHelpEvent(new UiCanvasController.ShowHelpListener(this.gameStart));
	}

	private void gameOver ()
	{
	}

	private void gameStart ()
	{
		for (int i = 0; i < this.mainMenuObjects.Length; i++)
		{
			this.mainMenuObjects[i].SetActive(false);
		}
	}
}
