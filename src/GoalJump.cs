/// <summary>
/// Per-game goal: jump adds one, and the inherited gameStart resets it.
/// </summary>
public class GoalJump : GoalBase
{
	public GoalJump (int value, int target) : base("jump " + target + " times in a single game", value, target)
	{
	}

	public override void jump ()
	{
		this.mValue++;
	}
}
