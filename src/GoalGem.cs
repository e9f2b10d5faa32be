/// <summary>
/// Per-game goal: gemUp adds one, and the inherited gameStart resets it.
/// </summary>
public class GoalGem : GoalBase
{
	public GoalGem (int value, int target) : base("collect " + target + " diamonds in a single game", value, target)
	{
	}

	public override void gemUp ()
	{
		this.mValue++;
	}
}
