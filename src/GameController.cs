/*
 * Runs one round: enemies spawn on a fixed timetable, score rises with elapsed time, a new coin
 * follows each pickup, and menu buttons start play or load other scenes. Update does nothing until
 * GameDataManager's start event sets work, and game over clears it. Start resets counters and
 * Setting.numEnemy, then subscribes to coin-up, game-over and game-start events, which OnDestroy
 * removes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameController : MonoBehaviour {
	/// <summary>
	/// PlayerPrefs key; a missing value reads as 1, so the help screen shows on the first play.
	/// </summary>
	private const string SHOW_HELP = "GameController.showHelp";
	
	public GameObject enemy;
	public float[] timeSpawns;
	public float angleSpawnMax;
	public float angleSpawnMin;
	public GameObject coin;
	public float coinSpawnX;
	public float coinSpawYMin;
	public float coinSpawYMax;
	public float coinSpawnDelta;
	public float coinSpawnTime;
	private float timeSpawnNow;
	private int numSpawnNow;
	public float scoreTime;
	private float scoreTimeNow;
	private int scoreNow;
	private bool work;
	private bool isPlayDown;
	void Awake() {
	}
	// Use this for initialization
	void Start () {
		timeSpawnNow = 0;
		numSpawnNow = 0;
		scoreTimeNow = 0;
		scoreNow = 0;
		Setting.numEnemy = 0;
		work = false;
		GameDataManager.getInstance().setGameBegin();
		CoinManager.getInstance().addCoinUpEvent(coinUp);
		GameDataManager.getInstance().addGameOverEvent(gameOver);
		GameDataManager.getInstance().addGameStartEvent(gameStart);
		IapManager.getInstance();
	}
	
	// Update is called once per frame
	void Update () {
		if(!work) {
			return;
		}
		// Each timeSpawns entry is the wait since the previous spawn, because the timer resets to
		// 0: {1, 2} spawns an enemy after 1 s of play and another 2 s later, then none.
		// Setting.numEnemy is raised here because EnemyController picks its side from its parity.
		if(numSpawnNow<timeSpawns.Length) {
			timeSpawnNow += Time.deltaTime;
			if(timeSpawnNow>timeSpawns[numSpawnNow]) {
				numSpawnNow++;
				Setting.numEnemy++;
				timeSpawnNow = 0;
				createEnemy();
			}
		}
		scoreTimeNow += Time.deltaTime;
		// Subtracting keeps the remainder: with scoreTime 1 and 1.02 s gathered, 0.02 s carries
		// into the next point.
		if(scoreTimeNow>scoreTime) {
			scoreTimeNow-=scoreTime;
			scoreNow++;
			ScoreManager.getInstance().setScore(scoreNow);
		}
	}
	
	void OnDestroy() {
		CoinManager.getInstance().removeCoinUpEvent(coinUp);
		GameDataManager.getInstance().removeGameStartEvent(gameStart);
		GameDataManager.getInstance().removeGameOverEvent(gameOver);
	}
	
	/// <summary>
	/// Redraws until the point is not within coinSpawnDelta of the player on both axes at once,
	/// using the player position published in Setting.
	/// </summary>
	public IEnumerator spawnCoin() {
		yield return new WaitForSeconds(coinSpawnTime);
		float spawnX = 0;
		float spawnY = 0;
		do {
			spawnX = Random.Range(-coinSpawnX, coinSpawnX);
			spawnY = Random.Range(coinSpawYMin, coinSpawYMax);
		} while(Mathf.Abs(spawnX-Setting.playerX)<coinSpawnDelta&&Mathf.Abs(spawnY-Setting.playerY)<coinSpawnDelta);
		// spawn
		Instantiate(coin, new Vector3(spawnX, spawnY), transform.rotation);
	}
	
	/// <summary>
	/// Setting the flag to 1 makes playDown show the help again and clear it.
	/// </summary>
	public void helpDown() {
		PlayerPrefs.SetInt(SHOW_HELP, 1);
		playDown();
	}
	
	/// <summary>
	/// isPlayDown lets only the first press per scene load act.
	/// </summary>
	public void playDown() {
		if(isPlayDown) {
			return;
		}
		isPlayDown = true;
		if(PlayerPrefs.GetInt(SHOW_HELP, 1)==1) {
			PlayerPrefs.SetInt(SHOW_HELP, 0);
			UiCanvasController.getInstance().showHelp();
		} else {
			GameDataManager.getInstance().setGameStart();
		}
	}
	
	public void challengesDown() {
		SolranorAutoFade.LoadLevel(Setting.SCENE_CHALLENGES, Setting.FADE_OUT, Setting.FADE_IN, Color.white);
	}
	
	public void newCharcterDown(bool isGift) {
		PlayerSkinController.getInstance().openRandomCharacter(isGift);
		SolranorAutoFade.LoadLevel(Setting.SCENE_NEW_CHARACTER, Setting.FADE_OUT, Setting.FADE_IN, Color.white);
	}
	
	public void selectCharcterDown() {
		SolranorAutoFade.LoadLevel(Setting.SCENE_SELECT_CHARACTER, Setting.FADE_OUT, Setting.FADE_IN, Color.white);
	}
	
	/// <summary>
	/// Reloads the current scene by index, which recreates this controller with fresh counters.
	/// </summary>
	public void restartGame() {
		SolranorAutoFade.LoadLevel(Application.loadedLevel, Setting.FADE_OUT, Setting.FADE_IN, Color.white);
	}
	
	void createEnemy() {
		Instantiate (enemy, transform.position, transform.rotation);
	}
	
	void coinUp(int coinNum) {
		StartCoroutine(spawnCoin());
	}
	
	void gameOver() {
		work = false;
	}
	/// <summary>
	/// A PAY skin cuts the coin delay to 65 % and starts a second coin chain: with delay 10, the
	/// first coin comes at 6.5 s and the second at 3.25 + 6.5 = 9.75 s, since startTwoGem's wait
	/// comes before spawnCoin's own.
	/// </summary>
	void gameStart() {
		work = true;
		if(PlayerSkinController.getInstance().isPay(PlayerSkinController.getInstance().getCurrentIndex())) {
			coinSpawnTime *= 0.65f;
			StartCoroutine(startTwoGem());
		}
		StartCoroutine(spawnCoin());
	}
	
	IEnumerator startTwoGem() {
		yield return new WaitForSeconds(coinSpawnTime*0.5f);
		StartCoroutine(spawnCoin());
	}
}
