/// <summary>
/// Goal whose count carries over between games, since gameStart no longer resets it.
/// </summary>
public class GoalCollect : GoalBase
{
	public GoalCollect (string name, int value, int target) : base(name, value, target)
	{
	}

	public override void gameStart ()
	{
	}
}
