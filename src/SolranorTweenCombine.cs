/*
 * Chains tweens on one object so they run one after another, and can loop. Each added tween gets
 * nextTween as its end listener, so each tween's finish starts the next one. After the last, the
 * chain restarts when circle is set; otherwise the children stop and this tween fires its own end
 * event. Children read their begin values when they start, so each step continues from where the
 * previous one left off.
 */
using UnityEngine;
using System.Collections.Generic;

public class SolranorTweenCombine : SolranorTweenBase {
	private bool circle;
	private List<SolranorTweenBase> tweens;
	private int idActive;

	/// <summary>
	/// A duration of float.MaxValue and an empty update keep the combined tween from timing out on
	/// its own; only its children move it forward.
	/// </summary>
	public SolranorTweenCombine(GameObject gameObject, bool circle) : base(gameObject, float.MaxValue, 1, SolranorTweenTransition.linear) {
		this.circle = circle;
		tweens = new List<SolranorTweenBase>();
	}

	public void moveTo(float endX, float endY, float time, SolranorTweenTransition.TransitionFunction transitionFunction) {
		SolranorTweenPosition tween = new SolranorTweenPosition(this.gameObject, time, transitionFunction);
		tween.moveTo(endX, endY);
		this.addTween(tween);
	}

	public void scaleTo(float scaleEnd, float time, SolranorTweenTransition.TransitionFunction transitionFunction) {
		this.scaleTo(scaleEnd, scaleEnd, time, transitionFunction);
	}

	public void scaleTo(float scaleEndX, float scaleEndY, float time, SolranorTweenTransition.TransitionFunction transitionFunction) {
		SolranorTweenScale scaleBase = new SolranorTweenScale(this.gameObject, time, scaleEndX, scaleEndY, transitionFunction);
		this.addTween(scaleBase);
	}

	public void wait(float sec) {
		SolranorTweenBase waitTween = new SolranorTweenBase(this.gameObject, sec, 1, SolranorTweenTransition.linear);
		this.addTween(waitTween);
	}

	public void addTween(SolranorTweenBase tween) {
		this.tweens.Add(tween);
		// This subscription is what advances the chain from one tween to the next.
		tween.addEndTweenEvent(nextTween);
	}

	public override void stop() {
		foreach(SolranorTweenBase tween in this.tweens) {
			tween.stop();
		}
		base.stop();
	}

	public override void start() {
		this.idActive = 0;
		// With no tweens, start does nothing and leaves active false, so no end event ever fires.
		if(tweens.Count > 0) {
			tweens[idActive].start();
			// On a loop restart the combined tween is still active, so base.start and its addTween
			// call run only on the first start.
			if(!this.active) {
				base.start();
			}
		}
	}

	public override void update() {
	}
	
	private void nextTween() {
		idActive++;
		if(idActive < tweens.Count) {
			tweens[idActive].start();
		} else if(circle) {
			start();
		} else {
			stop();
			endTween();
		}
	}
}
