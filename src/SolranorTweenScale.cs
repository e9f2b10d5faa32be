/*
 * Scales an object's X and Y from its local scale at start to the given targets, with the same
 * eased fraction on both axes.
 */
using UnityEngine;

public class SolranorTweenScale : SolranorTweenBase
{
	float scaleEndX;
	float scaleEndY;
	
	float scaleBeginX;
	float scaleBeginY;
	
	public SolranorTweenScale (GameObject gameObject,float time,float scaleEndX,float scaleEndY,SolranorTweenTransition.TransitionFunction transitionFunction): base(gameObject, time,1,transitionFunction)
	{
		this.scaleEndX = scaleEndX;
		this.scaleEndY = scaleEndY;
		
	}
	
	public override void start ()
	{
		scaleBeginX = gameObject.transform.localScale.x;
		scaleBeginY = gameObject.transform.localScale.y;
		base.start ();
	}
	
	protected override void endTween ()
	{
		// Z scale is written as 1 on every update and at the end, whatever it was before.
		gameObject.transform.localScale = new Vector3 (scaleEndX, scaleEndY, 1);
		base.endTween ();
	}
	
	protected override void action(){
		// Going from scale 1 to 2 at procent 0.25 gives 1.25 on that axis.
		gameObject.transform.localScale = new Vector3 (scaleBeginX+ (scaleEndX-scaleBeginX)*procent, scaleBeginY+ (scaleEndY- scaleBeginY)*procent, 1);
		base.action ();
	}
}
