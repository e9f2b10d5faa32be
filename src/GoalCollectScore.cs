/// <summary>
/// Cumulative goal that adds one per scoreUp call, kept across games.
/// </summary>
public class GoalCollectScore : GoalCollect
{
	public GoalCollectScore (int value, int target) : base("score a total of " + target + " points", value, target)
	{
	}

	public override void scoreUp ()
	{
		this.mValue++;
	}
}
