/*
 * Runs a timed tween. start resets the clock, marks the tween active and hands it to the tween
 * manager. Each update turns elapsed time over duration into procent through the transition
 * function, then calls action, or endTween once the duration has passed. Subclasses capture their
 * begin values in start, apply procent in action and set final values in endTween, each then
 * calling the base. A bare instance only lets time pass.
 */
using UnityEngine;

public class SolranorTweenBase
{
	public enum Type{
		WAIT,
		ALPHA,
		SCALE,
		POSITION,
		ROTATE
	}
	
	public delegate void EndTweenListener();
	/// <summary>
	/// The empty initial delegate lets endTween fire with no listeners.
	/// </summary>
	private event EndTweenListener listerners = delegate {};
	
	public void addEndTweenEvent(EndTweenListener listener){
		listerners += listener;
	}

	public GameObject gameObject;
	protected int iteration;
	protected SolranorTweenTransition.TransitionFunction transitionFunction;
	
	protected float time;
	protected float procent;
	
	public bool active;
	float time_now;
	
	public SolranorTweenBase (GameObject gameObject,float time,int iteration,SolranorTweenTransition.TransitionFunction transitionFunction)
	{
		this.gameObject = gameObject;
		this.time = time;
		this.iteration = iteration;
		this.transitionFunction = transitionFunction;

		active = false;
	}
	
	public virtual void stop(){
		active = false;
	}
	
	public virtual void start(){
		time_now = 0;
		active = true;
		SolranorTweenManager.getInstance().addTween(this);
	}
	
	public virtual void update(){
		if(active){
			time_now+= Time.deltaTime;
			// With time 2 and time_now 0.5, the linear curve gives procent 0.25.
			procent = transitionFunction (time_now/time);
			// The frame where time_now passes time calls only endTween, so subclasses set their
			// exact final value instead of an interpolated one.
			if(time_now > time)
				endTween ();
			else action ();
		}
	}
	
	protected virtual void endTween(){
		active = false;
		listerners ();
	}
	
	protected virtual void action(){
		
	}
}
