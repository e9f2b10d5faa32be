/*
 * Tracks three score achievements, with targets 10, 50 and 100, and passes each score change, game
 * start and game over to all three. The constructor subscribes to the score and game data
 * managers, so nothing is counted before getInstance is first called.
 */
using System.Collections.Generic;

public class AchievManager
{
	private static AchievManager instance;

	private List<AchievBase> achievs = new List<AchievBase>();

	/// <summary>
	/// Each achievement counts the points of one game towards its target.
	/// </summary>
	protected AchievManager (){
		achievs.Add(new AchievBase("achievement_score_10", 10));
		achievs.Add(new AchievBase("achievement_score_50", 50));
		achievs.Add(new AchievBase("achievement_score_100", 100));
		ScoreManager.getInstance().addSetScoreEvent(setScore);
		GameDataManager.getInstance().addGameStartEvent(gameStart);
		GameDataManager.getInstance().addGameOverEvent(gameOver);
	}

	public static AchievManager getInstance () {
		if (instance == null) instance = new AchievManager();
		return instance;
	}

	/// <summary>
	/// The score value is not passed on; each call only runs addValue on every achievement.
	/// </summary>
	private void setScore(int score){
		foreach (AchievBase achiev in achievs) {
			achiev.addValue();
		}
	}

	private void gameStart(){
		foreach (AchievBase achiev in achievs) {
			achiev.gameStart();
		}
	}

	private void gameOver(){
		foreach (AchievBase achiev in achievs) {
			achiev.gameOver();
		}
	}
}
