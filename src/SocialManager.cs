/*
 * Connects the game to Unity's Social API. It signs the local user in, reports the score to one
 * leaderboard at every game over, forwards achievement progress, and opens the platform screens.
 * Report results are ignored, and sign-in only logs its outcome.
 */
using UnityEngine;

public class SocialManager
{
	private const string LEADERBOARD_ID = "leaderboard_score";
	private static SocialManager instance;

	/// <summary>
	/// Signs in to the game-services platform when first asked for, and reports each game's score.
	/// </summary>
	protected SocialManager (){
		Social.localUser.Authenticate(delegate (bool success) {
			Debug.Log("SocialManager.signIn " + success);
		});
		// Because this is hooked in the constructor, scores are reported only after getInstance
		// has been called once.
		GameDataManager.getInstance().addGameOverEvent(gameOver);
	}

	public static SocialManager getInstance () {
		if (instance == null) instance = new SocialManager();
		return instance;
	}

	private void gameOver(){
		Social.ReportScore(ScoreManager.getInstance().getScore(), LEADERBOARD_ID, delegate (bool success) {});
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
