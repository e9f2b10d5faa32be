/*
 * Holds the game's started and game-over state in one lazily created instance and tells subscribed
 * listeners about each change. setGameStart and setGameOver fire their event only on the first
 * call. setGameBegin clears both flags so the next round can fire them again.
 */
using UnityEngine;

public class GameDataManager 
{
	private static GameDataManager instance;
	
	bool gameOver;
	bool gameStart;
	public delegate void GameOverListener();
	/// <summary>
	/// Starting with an empty delegate lets the event be invoked with no subscribers and no null
	/// check.
	/// </summary>
	private event GameOverListener gameOverListeners = delegate {};

	public delegate void GameStartListener();
	private event GameStartListener gameStartListeners = delegate {};

	protected GameDataManager (){
	}
	
	public static GameDataManager getInstance () {
		// Created on the first request; later calls return the same object.
		if (instance == null) instance = new GameDataManager();
		return instance;
	}

	public void setGameBegin(){
		gameOver = false;
		gameStart = false;
	}

	public void setGameStart(){
		if (!gameStart) {
			gameStart = true;
			gameStartListeners();
		}
	}

	public void setGameOver(){
		if (!gameOver) {
			gameOver = true;
			gameOverListeners ();
		}
	}

	public void addGameOverEvent(GameOverListener gameOverListener){
		gameOverListeners += gameOverListener;
	}

	public void removeGameOverEvent(GameOverListener gameOverListener){
		gameOverListeners -= gameOverListener;
	}

	public void addGameStartEvent(GameStartListener gameStartListener){
		gameStartListeners += gameStartListener;
	}
	
	public void removeGameStartEvent(GameStartListener gameStartListener){
		gameStartListeners -= gameStartListener;
	}

}
