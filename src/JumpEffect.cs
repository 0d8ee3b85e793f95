/*
 * Restarts a set of child tweens as one effect: Awake caches every child scale and alpha tween and
 * hides the object, and Play shows it and runs them all.
 */
using UnityEngine;

public class JumpEffect : MonoBehaviour {
	TweenScale[] scale;
	TweenAlpha[] alpha;
	public float duration = 0.4f;
	
	void Awake()
	{
		alpha = gameObject.GetComponentsInChildren<TweenAlpha>();
		scale = gameObject.GetComponentsInChildren<TweenScale>();
		gameObject.SetActive(false);
	}
	
	public void Play()
	{
		gameObject.SetActive(true);
		
		for (int i = 0; i < scale.Length; i++){
			scale[i].duration = duration;
			// Zeroing tweenFactor rewinds the tween, so each Play starts it over from its
			// beginning.
			scale[i].tweenFactor = 0.0f;
			scale[i].Play();
		}
		

		for (int i = 0; i < alpha.Length; i++){
			alpha[i].duration = duration;
			alpha[i].tweenFactor = 0.0f;
			alpha[i].Play();
		}
		
	}
}
