/*
 * Turns an object about the z axis from its angle at start to rotateEnd, writing zero for the x
 * and y rotation on every frame.
 */
using UnityEngine;

public class SolranorTweenRotate : SolranorTweenBase
{
	private float rotateEnd;
	private float rotateBegin;
	
	public SolranorTweenRotate (GameObject gameObject,float time,float rotateEnd,SolranorTweenTransition.TransitionFunction transitionFunction): base(gameObject, time,1,transitionFunction)
	{
		this.rotateEnd = rotateEnd;

	}

	public override void start ()
	{
		rotateBegin = gameObject.transform.eulerAngles.z;
		base.start ();
	}
	
	protected override void endTween ()
	{
		gameObject.transform.eulerAngles = new Vector3 (0, 0, rotateEnd);
		base.endTween ();
	}
	
	protected override void action(){
		// Angles are interpolated as plain numbers: going from 350 to 10 at procent 0.5 gives a z
		// angle of 180.
		gameObject.transform.eulerAngles = new Vector3 (0, 0, rotateBegin + (rotateEnd - rotateBegin) * procent);
		base.action ();
	}
}
