/// <summary>
/// Counts one unit of progress per score event toward the target.
/// </summary>
public class GoalScore : GoalBase
{
	public GoalScore (int value, int target) : base ("score "+target+" points in a single game",value,target)
	{
	}

    public override void scoreUp()
    {
        mValue++;
    }
}
