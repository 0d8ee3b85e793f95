/*
 * Animates the player figure through one attempt. Play starts JumpAndIdle, which tweens the jump,
 * drives the camera's Follow, lands and plays the "down" clip. Result then shakes the camera,
 * plays success or fail and starts Game4.SetResult. Position tweens in StateData are offsets from
 * ori, which moves to the landing point after the jump and back to zero in Result. The coroutines
 * are started by name, which is how Game4.Skip can stop this sequence and jump to Result.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// One motion state: the sprite name that also serves as the animation prefix, tween offsets from
/// ori, the tween style, the duration in seconds and the curve.
/// </summary>
[System.Serializable]
public class StateData
{
	public string sprite;
	public Vector3 from;
	public Vector3 to;
	public UITweener.Style style;
	public float time;
	public AnimationCurve curve;
	
}

public class HeyMan4 : MonoBehaviour
{
	public GameObject effect;
	public Follow f;
	
	public UISpriteAnimation ani;
	
	public StateData idle;
	public StateData jump;
	public StateData down;
	
	public StateData success;
	public StateData fail;
	
	public JumpEffect jumpEffect;

	TweenPosition tp;
	UISprite sp;
	
	public Vector3 ori;

	void Awake()
	{
		tp = GetComponent<TweenPosition>();
		sp = ani.GetComponent<UISprite>();
	}
	
	public void Idle()
	{
		effect.SetActive(false);
		sp.color = Color.white;
		
		SetData(idle);
	}
	
	public void Super()
	{
		ani.namePrefix = "fire";
	}

	public void Normal()
	{
		
	}

	public void Reset()
	{
		transform.localPosition = ori;
		sp.transform.localPosition = Vector3.zero;
		sp.transform.localEulerAngles = Vector3.zero;
		Idle();
	}

	public void Play()
	{
		f.bFollow = true;
		
		StartCoroutine("JumpAndIdle");
	}

	IEnumerator JumpAndIdle()
	{
		jumpEffect.Play();
		yield return new WaitForSeconds(0.5f);

		SoundMgr.self.Play("SE_go_heyman");
		
		SetData(jump);
		effect.SetActive(true);
		
		// The jump's duration is split in two. At the midpoint, the skip button appears and the
		// background changes.
		yield return new WaitForSeconds(jump.time/2f);
		
		Game4.self.view.btnSkip.gameObject.SetActive(true);
		Game4.self.view.SetBackGround();
		
		yield return new WaitForSeconds(jump.time/2f);
		
		f.bFollow = false;
		// The camera settles at the upper y bound once the jump ends.
		f.defPos = new Vector3(0, f.yMinMax.y, 0);
		
		ori = jump.to;
		
		Idle();
		
		yield return new WaitForSeconds(1f);
		
		// The tween is turned off so it does not compete with the legacy "down" clip, which now
		// moves the transform.
		tp.enabled = false;
		
		SoundMgr.self.Play("SE_down1");
		AnimationClip clip = animation.GetClip("down");
		animation.Play(clip.name);
		sp.color = Color.yellow;
		
		yield return new WaitForSeconds(clip.length);
		
		StartCoroutine("Result");
	}

	public IEnumerator Result()
	{
		Game4.self.view.btnSkip.gameObject.SetActive(false);
		
		effect.gameObject.SetActive(false);
		
		// Without tweening, the current tween is sampled at its end, snapping to its last target,
		// and only the sprite changes.
		SetData(down, false);
		
		sp.color = Color.yellow;
		
		f.Stop();
		f.SHAKE = true;
		
		SoundMgr.self.Play("SE_down2");
		
		yield return new WaitForSeconds(f.shakeTime);

		// Moves back to the origin so the next round's Reset starts from zero.
		transform.position = Vector3.zero;
		ori = Vector3.zero;
		
		if (Game4.self.result != Game4.RESULT.OVER)
		{
			SoundMgr.self.Play("SE_succsess");
			AnimationClip clip = animation.GetClip("success");
			animation.Play(clip.name);
			
			yield return new WaitForSeconds(clip.length);
			
			if (Game4.self.result == Game4.RESULT.PERFECT)
			{
				SoundMgr.self.Play("SE_perfect");
			}
			else
			{
				SoundMgr.self.Play("SE_good");
			}
		}
		else
		{
			SoundMgr.self.StopBGM();
			
			AnimationClip clip = animation.GetClip("fail");
			animation.Play(clip.name);
			
			yield return new WaitForSeconds(clip.length);
		}

		Game4.self.StartCoroutine("SetResult");
	}

	public void Stop()
	{
	}

	void SetData(StateData state)
	{
		SetData(state, true);
	}

	void SetData(StateData state, bool tween)
	{
		if (tween)
		{
			tp.style = state.style;
			
			// Example: with ori at (0,100,0), from (0,0,0) and to (0,50,0), the tween moves y from
			// 100 to 150.
			tp.from = ori + state.from;
			tp.to = ori + state.to;
			
			tp.animationCurve = state.curve;
			tp.duration = state.time;

			tp.tweenFactor = 0f;
			tp.Play();
		}
		else
		{
			tp.style = UITweener.Style.Once;
			tp.Sample(1f, true);
		}
		
		sp.spriteName = state.sprite;
		ani.namePrefix = state.sprite;
	}
}
