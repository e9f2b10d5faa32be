/// <summary>
/// Progress is the longest run of score events between gem pickups, with the best run kept since
/// game start.
/// </summary>
public class GoalScoreWithoutGem : GoalBase
{
    private int mScoreUpMax = 0;

    public GoalScoreWithoutGem(int value, int target) : base("score " + target + " points without collecting any diamonds", value, target)
    {
    }

    /// <summary>
    /// A gem ends the current run, keeps its length if it is the best so far, and restarts the
    /// count at zero.
    /// </summary>
    public override void gemUp()
    {
        updateScoreMax();
        mValue = 0;
    }

    public override void scoreUp()
    {
        mValue++;
    }

    public override void gameStart()
    {
        base.gameStart();
        mScoreUpMax = 0;
    }

    /// <summary>
    /// Replaces mValue with the best run before the base check; for example, runs of 5, 8 and 3
    /// give 8.
    /// </summary>
    public override bool isCompleted()
    {
        updateScoreMax();
        mValue = mScoreUpMax;
        return base.isCompleted();
    }

    private void updateScoreMax()
    {
        if (mValue > mScoreUpMax)
        {
            mScoreUpMax = mValue;
        }
    }
}
