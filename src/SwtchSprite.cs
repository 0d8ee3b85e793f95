/*
 * Cycles target through list every time seconds with a self-rescheduling Invoke. Play restarts
 * from the first sprite, and Stop cancels the loop.
 */
using UnityEngine;

public class SwtchSprite : MonoBehaviour {
	UI2DSprite target;
	public Sprite[] list;
	int index;

	float elapsed;
	public float time = 0.1f;

	void Awake()
	{
		target = GetComponent<UI2DSprite>();
		Play();
	}

	public void Play()
	{
		index = 0;
		elapsed = 0;
		CancelInvoke();
		ChangeSprite();
	}

	public void Stop()
	{
		CancelInvoke();
	}

	void ChangeSprite()
	{
		if(index >= list.Length) index = 0;
		target.sprite2D = list[index++];
		Invoke("ChangeSprite", time);
	}
}
