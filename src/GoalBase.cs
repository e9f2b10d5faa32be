/// <summary>
/// Holds a goal's name, count and target. Subclasses override the empty gemUp, scoreUp or jump
/// hooks to add to the count, and gameStart zeroes it each game. isCompleted and the clamped
/// getProcent compare the count with the target.
/// </summary>
public class GoalBase
{
	private string mName;

	protected int mValue;

	protected int mTarget;

	public GoalBase (string name, int value, int target)
	{
		this.mName = name;
		this.mTarget = target;
		this.mValue = value;
	}

	public int getValue ()
	{
		return this.mValue;
	}

	public int getTarget ()
	{
		return this.mTarget;
	}

	public virtual float getProcent ()
	{
		return UnityEngine.Mathf.Clamp((float)this.mValue / (float)this.mTarget, 0f, 1f);
	}

	public string getName ()
	{
		return this.mName;
	}

	public virtual void gemUp ()
	{
	}

	public virtual void scoreUp ()
	{
	}

	public virtual void jump ()
	{
	}

	public virtual void gameStart ()
	{
		this.mValue = 0;
	}

	public virtual bool isCompleted ()
	{
		return this.mValue >= this.mTarget;
	}
}
