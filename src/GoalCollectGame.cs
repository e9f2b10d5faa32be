/// <summary>
/// Cumulative goal that counts games played: each gameStart adds one.
/// </summary>
public class GoalCollectGame : GoalCollect
{
	public GoalCollectGame (int value, int target) : base("play " + target + " games", value, target)
	{
	}

	public override void gameStart ()
	{
		this.mValue++;
	}
}
