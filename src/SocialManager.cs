using UnityEngine;

public class SocialManager
{
	private static SocialManager instance;

	/// <summary>
	/// Signs in to the game-services platform when first asked for.
	/// </summary>
	protected SocialManager (){
		Social.localUser.Authenticate(delegate (bool success) {
			Debug.Log("SocialManager.signIn " + success);
		});
	}

	public static SocialManager getInstance () {
		if (instance == null) instance = new SocialManager();
		return instance;
	}

	public void reportProgress(string id, double percent){
		Social.ReportProgress(id, percent, delegate (bool success) {});
	}

	public void showLeadboard(){
		Social.ShowLeaderboardUI();
	}

	public void showAchievements(){
		Social.ShowAchievementsUI();
	}
}
