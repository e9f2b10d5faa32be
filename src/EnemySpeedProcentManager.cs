/// <summary>
/// Holds one shared enemy speed factor, starting at 1, and broadcasts every new value. setProcent
/// stores the factor before raising the event, so a listener that calls getProcent already reads
/// the new value. The empty default delegate lets the event fire with no subscribers.
/// </summary>
public class EnemySpeedProcentManager
{
	private static EnemySpeedProcentManager instance;

	float procent = 1;
	public delegate void UpdateSpeedListener(float procent);
	private event UpdateSpeedListener updateSpeedListeners = delegate {};

	protected EnemySpeedProcentManager (){
	}

	public static EnemySpeedProcentManager getInstance () {
		if (instance == null) instance = new EnemySpeedProcentManager();
		return instance;
	}

	/// <summary>
	/// Keeps the speed factor and tells the live enemies, so they rescale.
	/// </summary>
	public void setProcent(float procent){
		this.procent = procent;
		updateSpeedListeners(procent);
	}

	public float getProcent(){
		return procent;
	}

	public void addUpdateSpeedEvent(UpdateSpeedListener updateSpeedListener){
		updateSpeedListeners += updateSpeedListener;
	}

	public void removeUpdateSpeedEvent(UpdateSpeedListener updateSpeedListener){
		updateSpeedListeners -= updateSpeedListener;
	}
}
