// Stand-in for NGUI (not available here): tweens and sprite animation, run by the frame loop.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style
	{
		Once,
		Loop,
		PingPong
	}

	public Style style;
	public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
	public float duration = 1f;
	public float delay;
	public float tweenFactor;
	// The host's part of NGUI's finished event, set by the level builder.
	public System.Action onFinished;
	bool forward = true;
	float waited;

	void Update()
	{
		// This stub counts Time.deltaTime, so time scale applies; NGUI tweens ignore time scale by
		// default.
		waited += Time.deltaTime;
		if (waited < delay)
		{
			return;
		}
		float f = tweenFactor + (forward ? 1f : -1f) * Time.deltaTime / duration;
		if (style == Style.Once && (f >= 1f || f <= 0f))
		{
			Sample(Mathf.Clamp(f, 0f, 1f), true);
			enabled = false;
			onFinished?.Invoke();
			return;
		}
		if (style == Style.Loop)
		{
			f = f > 1f ? f - 1f : f < 0f ? f + 1f : f;
		}
		else if (f > 1f || f < 0f)
		{
			forward = f < 0f;
			f = f > 1f ? 2f - f : -f;
		}
		Sample(f, false);
	}

	public void Play()
	{
		Play(true);
	}

	public void Play(bool forward)
	{
		this.forward = forward;
		waited = 0f;
		enabled = true;
	}

	public void PlayReverse()
	{
		Play(false);
	}

	public void Sample(float factor, bool isFinished)
	{
		tweenFactor = factor;
		OnUpdate(factor, isFinished);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localPosition = Vector3.Lerp(from, to, animationCurve.Evaluate(factor));
	}
}

public class TweenScale : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localScale = Vector3.Lerp(from, to, animationCurve.Evaluate(factor));
	}
}

public class TweenAlpha : UITweener
{
	public float from;
	public float to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		GetComponent<UIWidget>().alpha = Mathf.Lerp(from, to, animationCurve.Evaluate(factor));
	}
}

public class TweenColor : UITweener
{
	public Color from;
	public Color to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		GetComponent<UIWidget>().color = Color.Lerp(from, to, animationCurve.Evaluate(factor));
	}
}

// With no atlas there are no frames: the animation shows namePrefix on its sprite.
public class UISpriteAnimation : MonoBehaviour
{
	public bool loop;
	public string namePrefix;
	public int framesPerSecond;

	public void ResetToBeginning()
	{
		GetComponent<UISprite>().spriteName = namePrefix;
	}

	public void Play()
	{
		GetComponent<UISprite>().spriteName = namePrefix;
	}
}
