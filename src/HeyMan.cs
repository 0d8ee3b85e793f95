/*
 * Sets a character's position, facing and sprite animation through the IDLE, HIT, DEAD and FEVER
 * states. Move records which side the character is on and places it there. Idle and Dead reuse
 * that side, mirroring their own positions by negating x. The state starts as HIT, so the first
 * AfterHit call returns the character to idle.
 */
using UnityEngine;

public class HeyMan : MonoBehaviour {
	UISpriteAnimation ani;
	public Vector3 IdleLeft, dieLeft, hitLeft;
	bool left;

	STATE state = STATE.HIT;

	void Awake()
	{
		ani = GetComponent<UISpriteAnimation>();
	}

	void Start () {
	
	}

	public void AfterHit()
	{
		if(state != STATE.HIT) return;
		Idle();
	}

	public void Idle()
	{
		state = STATE.IDLE;
		Vector3 pos = IdleLeft;
		// On the right side the left-side x is negated, so an IdleLeft of (120, 0, 0) becomes
		// (-120, 0, 0).
		if(!left) pos.x *= -1;
		transform.localPosition = pos;
		if(ani == null) return;

		ani.loop = true;
		ani.namePrefix = "ready_ani"; 
		ani.framesPerSecond = 5;
		ani.ResetToBeginning();
		ani.Play();
	}

	public void Hit()
	{
		state = STATE.HIT;
		ani.loop = false;
		ani.namePrefix = "hit";
		ani.framesPerSecond = 10;
		ani.ResetToBeginning();
		ani.Play();
	}

	public void Dead()
	{
		state = STATE.DEAD;
		Vector3 pos = dieLeft;
		if(!left) pos.x *= -1;  
		transform.localPosition = pos;
		ani.loop = false;
		ani.namePrefix = "gameover_heyman";
		ani.ResetToBeginning();

	}

	public void Fever()
	{
		state = STATE.FEVER;
		ani.loop = true;
		ani.namePrefix = "fever";
		ani.framesPerSecond = 15;
		ani.ResetToBeginning();
		ani.Play();
	}

	public void Move(bool fever, bool _left)
	{
		left = _left;
		if(!fever) Hit();
		if(left)
		{
			transform.localPosition = hitLeft;
			// Rotating 180 degrees about Y mirrors the character for the left side, and the right
			// side resets to no rotation.
			transform.eulerAngles = new Vector3(0, 180, 0);
		}
		else 
		{
			Vector3 pos = hitLeft;
			pos.x *= -1;
			transform.localPosition = pos;
			transform.eulerAngles = Vector3.zero;
		}
	}
}
