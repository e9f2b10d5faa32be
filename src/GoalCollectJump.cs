/// <summary>
/// Cumulative goal that adds one per jump call, kept across games.
/// </summary>
public class GoalCollectJump : GoalCollect
{
	public GoalCollectJump (int value, int target) : base("jump a total of " + target + " times", value, target)
	{
	}

	public override void jump ()
	{
		this.mValue++;
	}
}
