/*
 * Blends a sprite's whole colour, alpha included, from its colour at start to a target colour.
 * Each channel uses the same eased fraction, and the target is set exactly when the time runs out.
 */
using UnityEngine;

public class SolranorTweenColor : SolranorTweenBase
{
	Color colorBegin;
	Color colorEnd;
	SpriteRenderer spriteRenderer;
	
	public SolranorTweenColor (GameObject gameObject,float time,Color colorEnd,SolranorTweenTransition.TransitionFunction transitionFunction): base(gameObject, time,1,transitionFunction)
	{
		this.colorEnd = colorEnd;
		spriteRenderer = gameObject.GetComponent<SpriteRenderer> ();
	}
	
	public override void start ()
	{
		colorBegin = spriteRenderer.color;
		base.start ();
	}
	
	protected override void endTween ()
	{
		spriteRenderer.color = colorEnd;
		base.endTween ();
	}
	
	protected override void action(){
		// Going from (1,0,0,1) toward (0,0,1,1) at procent 0.5 gives (0.5,0,0.5,1).
		spriteRenderer.color = new Color (colorBegin.r+ (colorEnd.r-colorBegin.r)*procent, colorBegin.g+ (colorEnd.g-colorBegin.g)*procent 
		                                  ,colorBegin.b+ (colorEnd.b-colorBegin.b)*procent,colorBegin.a+ (colorEnd.a-colorBegin.a)*procent);
		base.action ();
	}
}
