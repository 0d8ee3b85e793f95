/*
 * Restarts every tween on its object and children from the start.
 */
using UnityEngine;

namespace DT
{
	public class TweenController : MonoBehaviour
	{
		public void Play()
		{
			foreach(UITweener t in GetComponentsInChildren<UITweener>())
			{
				t.tweenFactor = 0f;
				t.Play();
			}
		}
	}
}
