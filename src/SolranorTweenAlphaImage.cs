/*
 * Fades a UI Image's alpha from its value when started to a fixed target, keeping the image's
 * current RGB on every write. At the end it sets the target exactly.
 */
using UnityEngine;
using UnityEngine.UI;

public class SolranorTweenAlphaImage : SolranorTweenBase
{
	float alphaBegin;
	float alphaEnd;
	
	Image image;
	
	public SolranorTweenAlphaImage (GameObject gameObject,float time,float alphaEnd,SolranorTweenTransition.TransitionFunction transitionFunction): base(gameObject, time,1,transitionFunction)
	{
		this.alphaEnd = alphaEnd;
		image = gameObject.GetComponent <Image> ();
	}
	
	public override void start ()
	{
		alphaBegin = image.color.a;
		base.start ();
	}
	
	protected override void endTween ()
	{
		image.color = new Color (image.color.r,image.color.g,image.color.b, alphaEnd);
		base.endTween ();
	}

	protected override void action(){
		// With alphaBegin 0.2, alphaEnd 1 and procent 0.5, the alpha becomes 0.6.
		image.color = new Color (image.color.r,image.color.g,image.color.b, alphaBegin+(alphaEnd-alphaBegin)*procent);
		base.action ();
	}
}
