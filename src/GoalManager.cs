/*
 * Tracks one active challenge goal, chosen from the inspector's goals array by an index saved in
 * PlayerPrefs, along with that goal's saved progress value. Awake builds the goal object for the
 * stored index. Start subscribes to coin, score, jump and game-start events from other singletons
 * and forwards each one to the current goal, and OnDestroy removes those subscriptions. Callers
 * read progress through accessors that return empty or zero when there is no goal. newGoalInit
 * advances the stored index, resets the saved value, may unlock a challenge skin, and rebuilds the
 * goal; once the index passes the end of the array, no goal is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoalManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the most recently woken instance is the one returned.
    /// </summary>
    private static GoalManager sInstance;

    public enum TypeGoal
    {
        COLLECT_GEM,
        COLLECT_SCORE,
        COLLECT_JUMP,
        COLLECT_GAME,
        GEM,
        SCORE,
        JUMP,
        SCORE_WITHOUT_GEM
    }

    [System.Serializable]
	public class ObjectGoal
	{
        [SerializeField]
		public TypeGoal type;
        [SerializeField]
        public int target;
	}

    /// <summary>
    /// Each entry is one goal step, and the persisted index selects which entry is active.
    /// </summary>
    public ObjectGoal[] goals;

    /// <summary>
    /// Entries are compared in newGoalInit with the index being advanced to; a match unlocks a
    /// challenge skin.
    /// </summary>
    public int[] challengeSkins;
    private GoalBase mCurrentGoal = null;

    private static string CURRENT_GOAL_INDEX = "GoalManager.CURRENT_GOAL_INDEX";
    /// <summary>
    /// Holds the progress of whichever goal is active and is reset to zero whenever the index
    /// advances.
    /// </summary>
    private static string CURRENT_GOAL_VALUE = "GoalManager.CURRENT_GOAL_VALUE";

    public static GoalManager getInstance()
    {
        return sInstance;
    }

    private void Awake()
    {
        sInstance = this;
        // The saved index and saved progress are restored here, before Start subscribes anything
        // that could call into the goal.
        initGoal(PlayerPrefs.GetInt(CURRENT_GOAL_INDEX,0));
    }

	private void Start()
    {
        // Done in Start, after every Awake in the scene has run, because it uses other managers'
        // singletons.
        CoinManager.getInstance().addCoinUpEvent(new CoinManager.CoinUpListener(gemUp));
        ScoreManager.getInstance().addSetScoreEvent(new ScoreManager.SetScoreListener(scoreUp));
        // The jump subscription is skipped when no player controller exists, so jump goals then
        // get no progress.
        if (PlayerController.getInstance() != null)
        {
            PlayerController.getInstance().addPlayerJumpEvent(new PlayerController.PlayerJump(playerJump));
        }
        GameDataManager.getInstance().addGameStartEvent(new GameDataManager.GameStartListener(startGame));
    }

    private void OnDestroy()
    {
        // Removing a new delegate instance works because C# delegate equality compares the target
        // and the method.
        CoinManager.getInstance().removeCoinUpEvent(new CoinManager.CoinUpListener(gemUp));
        ScoreManager.getInstance().removeSetScoreEvent(new ScoreManager.SetScoreListener(scoreUp));
        if (PlayerController.getInstance() != null)
        {
            PlayerController.getInstance().removePlayerJumpEvent(new PlayerController.PlayerJump(playerJump));
        }
        GameDataManager.getInstance().removeGameStartEvent(new GameDataManager.GameStartListener(startGame));
    }

    public bool isGoal()
    {
        return mCurrentGoal != null;
    }
    public bool isGoalCompleted()
    {
        if (mCurrentGoal==null)
        {
            return false;
        }
        // Progress is written to PlayerPrefs only when completion is checked, not on every event.
        PlayerPrefs.SetInt(CURRENT_GOAL_VALUE, mCurrentGoal.getValue());
        return mCurrentGoal.isCompleted();
    }
    public string getName()
    {
        if (mCurrentGoal == null)
        {
            return string.Empty;
        }
        return mCurrentGoal.getName();
    }

    public int getValue()
    {
        if (mCurrentGoal==null)
        {
            return 0;
        }
        return mCurrentGoal.getValue();
    }

    public int getTarget()
    {
        if (mCurrentGoal==null)
        {
            return 0;
        }
        return mCurrentGoal.getTarget();
    }

    public float getProcent()
    {
        if (mCurrentGoal==null)
        {
            return 0;
        }
        return mCurrentGoal.getProcent();
    }

	public int numAllGolas()
	{
		return goals.Length;
	}

	public int currentIndexGoal()
	{
		return PlayerPrefs.GetInt(CURRENT_GOAL_INDEX,0);
	}

    public Sprite newGoalInit()
    {
        Sprite newChallenge = null;
        // For example, with a stored index of 2, nextGoal is 3; if challengeSkins contains 3,
        // openChallenge is called and its sprite is returned.
        int nextGoal = PlayerPrefs.GetInt(CURRENT_GOAL_INDEX, 0)+1;
        for (int i = 0; i < challengeSkins.Length; i++)
        {
            if (nextGoal == challengeSkins[i])
            {
                newChallenge = PlayerSkinController.getInstance().openChallenge();
            }
        }
        PlayerPrefs.SetInt(CURRENT_GOAL_INDEX, PlayerPrefs.GetInt(CURRENT_GOAL_INDEX, 0) + 1);
        // The value is reset before initGoal reads it, so the new goal starts at zero instead of
        // inheriting the old progress.
        PlayerPrefs.SetInt(CURRENT_GOAL_VALUE, 0);
        initGoal(PlayerPrefs.GetInt(CURRENT_GOAL_INDEX,0));

        return newChallenge;
    }

    public int getChallengeOpen(int index)
    {
        return challengeSkins[index];
    }

    private void playerJump()
    {
        if (mCurrentGoal != null)
        {
            mCurrentGoal.jump();
        }
    }

    /// <summary>
    /// The coin count argument is not passed on; each event counts as one gem pickup.
    /// </summary>
    private void gemUp(int coinNum)
    {
        if (mCurrentGoal!=null)
        {
            mCurrentGoal.gemUp();
        }
    }

    private void startGame()
    {
        if (mCurrentGoal!=null)
        {
            mCurrentGoal.gameStart();
        }
    }

    /// <summary>
    /// Each score event advances the goal by one, whatever score is passed.
    /// </summary>
    private void scoreUp(int score)
    {
        if (mCurrentGoal != null)
        {
            mCurrentGoal.scoreUp();
        }
    }

    private void initGoal(int currentGoal)
    {
        // Cleared first so that an out-of-range index, such as one past the last goal, leaves no
        // active goal.
        mCurrentGoal = null;
        if (currentGoal < 0 || currentGoal >= goals.Length)
        {
            return;
        }
        // Each case passes the saved progress and the configured target to the goal class for that
        // type.
        switch (goals[currentGoal].type)
        {
            case TypeGoal.COLLECT_GEM:
                mCurrentGoal = new GoalCollectGem(PlayerPrefs.GetInt(CURRENT_GOAL_VALUE,0), goals[currentGoal].target);
                break;
            case TypeGoal.COLLECT_SCORE:
                mCurrentGoal = new GoalCollectScore(PlayerPrefs.GetInt(CURRENT_GOAL_VALUE, 0), goals[currentGoal].target);
                break;
            case TypeGoal.COLLECT_JUMP:
                mCurrentGoal = new GoalCollectJump(PlayerPrefs.GetInt(CURRENT_GOAL_VALUE, 0), goals[currentGoal].target);
                break;
            case TypeGoal.COLLECT_GAME:
                mCurrentGoal = new GoalCollectGame(PlayerPrefs.GetInt(CURRENT_GOAL_VALUE, 0), goals[currentGoal].target);
                break;
            case TypeGoal.GEM:
                mCurrentGoal = new GoalGem(PlayerPrefs.GetInt(CURRENT_GOAL_VALUE, 0), goals[currentGoal].target);
                break;
            case TypeGoal.SCORE:
                mCurrentGoal = new GoalScore(PlayerPrefs.GetInt(CURRENT_GOAL_VALUE, 0), goals[currentGoal].target);
                break;
            case TypeGoal.JUMP:
                mCurrentGoal = new GoalJump(PlayerPrefs.GetInt(CURRENT_GOAL_VALUE, 0), goals[currentGoal].target);
                break;
            case TypeGoal.SCORE_WITHOUT_GEM:
                mCurrentGoal = new GoalScoreWithoutGem(PlayerPrefs.GetInt(CURRENT_GOAL_VALUE, 0), goals[currentGoal].target);
                break;
        }
    }
}
