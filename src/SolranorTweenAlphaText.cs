/*
 * Fades a UI Text's alpha from its value when started to a fixed target, keeping the text's
 * current RGB on every write. At the end it sets the target exactly.
 */
using UnityEngine;
using UnityEngine.UI;

public class SolranorTweenAlphaText : SolranorTweenBase
{
	float alphaBegin;
	float alphaEnd;
	
	Text text;
	
	public SolranorTweenAlphaText (GameObject gameObject,float time,float alphaEnd,SolranorTweenTransition.TransitionFunction transitionFunction): base(gameObject, time,1,transitionFunction)
	{
		this.alphaEnd = alphaEnd;
		text = gameObject.GetComponent<Text> ();
	}
	
	public override void start ()
	{
		alphaBegin = text.color.a;
		base.start ();
	}
	
	protected override void endTween ()
	{
		text.color = new Color (text.color.r,text.color.g,text.color.b, alphaEnd);
		base.endTween ();
	}
	
	protected override void action(){
		// With alphaBegin 1, alphaEnd 0.5 and procent 0.5, the alpha becomes 0.75.
		text.color = new Color (text.color.r,text.color.g,text.color.b, alphaBegin+(alphaEnd-alphaBegin)*procent);
		base.action ();
	}
}
