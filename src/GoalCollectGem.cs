/// <summary>
/// Cumulative goal that adds one per gemUp call, kept across games.
/// </summary>
public class GoalCollectGem : GoalCollect
{
	public GoalCollectGem (int value, int target) : base("collect a total of " + target + " diamonds", value, target)
	{
	}

	public override void gemUp ()
	{
		this.mValue++;
	}
}
