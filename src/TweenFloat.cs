/*
 * Tweens a number on the sibling UILabel, writing the curve-shaped value between from and to in
 * format display.
 */
using UnityEngine;

public class TweenFloat : UITweener {
	public float from;
	public float to;
	public string display = "N0";
	private UILabel lb;
	void Awake()
	{
		lb = GetComponent<UILabel>();
	}
	
	override protected void OnUpdate(float factor, bool isFinished)
	{
		factor = Mathf.Lerp(from, to, animationCurve.Evaluate( factor ) );
		lb.text = factor.ToString(display);
	}
}
