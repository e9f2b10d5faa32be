/// <summary>
/// Tracks one achievement's count within a single game. The constructor loads the count last saved
/// under the name as PlayerPrefs key, gameStart zeroes it and gameOver saves it back. addValue adds
/// one and, on first reaching the target, reports 100 percent progress.
/// </summary>
public class AchievBase
{
	protected string mName;

	protected int mValue;

	protected int mTarget;

	private bool mProgressReport;

	public AchievBase (string name, int target)
	{
		this.mName = name;
		this.mTarget = target;
		this.mValue = UnityEngine.PlayerPrefs.GetInt(this.mName, 0);
		this.mProgressReport = false;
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

	public void addValue ()
	{
		this.mValue++;
		// mProgressReport is set only here and never cleared, so each instance reports at most
		// once.
		if (this.mValue >= this.mTarget && !this.mProgressReport)
		{
			this.mProgressReport = true;
			SocialManager.getInstance().reportProgress(this.mName, 100.0);
		}
	}

	public virtual void gameStart ()
	{
		this.mValue = 0;
	}

	public virtual void gameOver ()
	{
		UnityEngine.PlayerPrefs.SetInt(this.mName, this.mValue);
	}
}
