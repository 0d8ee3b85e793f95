/*
 * Sets an object's local position every frame. When bFollow is set it tracks a target's y within
 * bounds, otherwise it holds defPos. While SHAKE is on, it then adds a horizontal shake that fades
 * out.
 */
using UnityEngine;

public class Follow : MonoBehaviour 
{
	public Vector2 yMinMax;
	public Vector3 defPos;
	public Transform target;
	public float shake;
	public float shakeTime = 1f;
	public bool bFollow;
	
	bool bShake = false;
	float shakeElapsed = 0f;

	public bool SHAKE
	{
		get
		{
			return bShake;
		}
		// Setting the flag restarts the shake timer, so every new shake gets its full duration.
		set
		{
			bShake = value;
			shakeElapsed = 0f;
		}
	}

	public void Stop()
	{
		bFollow = false;
		// Parks the object at the lower y bound.
		defPos = new Vector3(0, yMinMax.x, 0);
	}

	void LateUpdate()
	{
		Vector3 pos = FollowTarget();
		Shake(ref pos);
		
		transform.localPosition = pos;
	}

	Vector3 FollowTarget()
	{
		if (!bFollow)
		{
			return defPos;
		}

		Vector3 targetPos = target.transform.localPosition;
		Vector3 tmp = transform.localPosition;
		tmp.x = 0;
		// x is pinned to 0 and z keeps its current value; only y tracks the target.
		tmp.y = Mathf.Clamp(targetPos.y, yMinMax.x, yMinMax.y);
		return tmp;
	}

	void Shake(ref Vector3 v)
	{
		if (!bShake)
		{
			return;
		}
		
		shakeElapsed += Time.deltaTime;
		Vector2 randomVector = Random.insideUnitSphere;
		// The amplitude fades linearly to 0. With shake 10 and shakeTime 1, it is 7.5 after 0.25
		// s.
		float currentShake = Mathf.Lerp(0f, shake, 1f - shakeElapsed/shakeTime);
		v.x += randomVector.x * currentShake;
		
		if (shakeElapsed > shakeTime)
		{
			shakeElapsed = 0f;
			bShake = false;
		}
	}
}
