using UnityEngine;
using System.Collections.Generic;

public class SolranorTweenManager
{
	private static SolranorTweenManager instance;

	private List<SolranorTweenBase> tweens = new List<SolranorTweenBase>();

	protected SolranorTweenManager (){
	}

	public static SolranorTweenManager getInstance () {
		if (instance == null) instance = new SolranorTweenManager();
		return instance;
	}

	public void addTween(SolranorTweenBase tween){
		if (!tweens.Contains(tween)) {
			tweens.Add(tween);
		}
	}

	public void update(){
		// Over a copy: an end listener may start tweens or restart its own.
		foreach (SolranorTweenBase tween in tweens.ToArray()) {
			tween.update();
		}
		tweens.RemoveAll(tween => !tween.active);
	}

	/// <summary>
	/// Stops and drops the tweens of this object only.
	/// </summary>
	public void removeTweens(GameObject gameObject){
		foreach (SolranorTweenBase tween in tweens.FindAll(tween => tween.gameObject == gameObject)) {
			tween.stop();
		}
		tweens.RemoveAll(tween => tween.gameObject == gameObject);
	}

	public void clear(){
		tweens.Clear();
	}
}
