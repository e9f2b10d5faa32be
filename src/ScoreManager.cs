/*
 * Keeps the current score in memory and the best score in PlayerPrefs, and tells subscribers of
 * every change. setScore saves a new best before raising the event, so listeners that read
 * getBestScore already see the record.
 */
using UnityEngine;

public class ScoreManager
{
	private const string BEST_SCORE = "ScoreManager.BEST_SCORE";
	private static ScoreManager instance;

	int score;
	public delegate void SetScoreListener(int score);
	private event SetScoreListener setScoreListeners = delegate {};

	protected ScoreManager (){
	}

	public static ScoreManager getInstance () {
		if (instance == null) instance = new ScoreManager();
		return instance;
	}

	/// <summary>
	/// Keeps the score, raises the best score when it is passed, then tells the listeners.
	/// </summary>
	public void setScore(int score){
		this.score = score;
		// The test is strictly greater, so equalling the best writes nothing. With no saved best,
		// 0 is compared, so any positive score is saved.
		if (score > getBestScore()) {
			PlayerPrefs.SetInt(BEST_SCORE, score);
		}
		setScoreListeners(score);
	}

	public int getScore(){
		return score;
	}

	public int getBestScore(){
		return PlayerPrefs.GetInt(BEST_SCORE, 0);
	}

	public void addSetScoreEvent(SetScoreListener setScoreListener){
		setScoreListeners += setScoreListener;
	}

	public void removeSetScoreEvent(SetScoreListener setScoreListener){
		setScoreListeners -= setScoreListener;
	}
}
