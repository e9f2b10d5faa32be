/*
 * Moves an object in a straight line in the XY plane, from where it is when started to the point
 * set by moveTo. The offset is fixed at start, and each frame places the object at the begin point
 * plus offset times procent.
 */
using UnityEngine;

public class SolranorTweenPosition : SolranorTweenBase
{
	Vector2 posBegin;
	Vector2 dir;
	Vector2 posEnd;
	
	public SolranorTweenPosition (GameObject gameObject,float time,SolranorTweenTransition.TransitionFunction transitionFunction): base(gameObject, time,1,transitionFunction)
	{
		posEnd = new Vector2();
	}
	
	public void moveTo(float x,float y){
		posEnd.x = x;
		posEnd.y = y;
	}
	
	public override void start ()
	{
		posBegin = new Vector2(gameObject.transform.position.x,gameObject.transform.position.y);
		// Going from (1,2) to (5,2) at procent 0.5 puts the object at (3,2).
		dir = new Vector2 (posEnd.x-posBegin.x,posEnd.y-posBegin.y);
		base.start ();
	}
	
	protected override void endTween ()
	{
		// The two-argument Vector3 sets z to 0, so the move also places the object at z 0.
		gameObject.transform.position = new Vector3 (posEnd.x, posEnd.y);
		base.endTween ();
	}
	
	protected override void action(){
		gameObject.transform.position = new Vector3 (posBegin.x+ dir.x*procent, posBegin.y+dir.y*procent);
		base.action ();
	}
}
