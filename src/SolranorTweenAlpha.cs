/*
 * Fades a sprite's alpha from its value at start to a target value, and picks the matching fade
 * class for sprites, UI text or UI images. Each frame it writes the eased fraction of the way
 * between the two alphas. When the time runs out it sets the target exactly.
 */
using UnityEngine;
using UnityEngine.UI;

public class SolranorTweenAlpha : SolranorTweenBase
{
	float alphaBegin;
	float alphaEnd;
	
	SpriteRenderer spriteRenderer;

	public SolranorTweenAlpha (GameObject gameObject,float time,float alphaEnd,SolranorTweenTransition.TransitionFunction transitionFunction): base(gameObject, time,1,transitionFunction)
	{
		this.alphaEnd = alphaEnd;
		spriteRenderer = gameObject.GetComponent <SpriteRenderer> ();
	}
	
	public static SolranorTweenBase createTween(GameObject gameObject,float time,float alphaEnd,SolranorTweenTransition.TransitionFunction transitionFunction){
		
		// Components are checked in the order SpriteRenderer, Text, Image, so an object with both
		// a sprite and an Image fades the sprite; null is returned when none is present.
		if(gameObject.GetComponent <SpriteRenderer> ()!=null)
			return new SolranorTweenAlpha(gameObject,time,alphaEnd,transitionFunction);
		
		else if(gameObject.GetComponent <Text> ()!=null)
			return new SolranorTweenAlphaText(gameObject,time,alphaEnd,transitionFunction);
		
		else if(gameObject.GetComponent <Image> ()!=null)
			return new SolranorTweenAlphaImage(gameObject,time,alphaEnd,transitionFunction);
		
		return null;
	}
	
	public override void start ()
	{
		// The begin alpha is read at start, not at construction, so the fade runs from whatever
		// alpha the sprite has when it begins.
		alphaBegin = spriteRenderer.color.a;
		base.start ();
	}
	
	protected override void endTween ()
	{
		spriteRenderer.color = new Color (spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, alphaEnd);
		base.endTween ();
	}
	
	protected override void action(){
		// RGB is re-read each frame, so colour changes made elsewhere are kept; going from alpha 1
		// to 0 at procent 0.25 gives 0.75.
		spriteRenderer.color = new Color (spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, alphaBegin+(alphaEnd-alphaBegin)*procent);
		base.action ();
	}
	
}
