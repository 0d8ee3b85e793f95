/*
 * Fixed ring of reusable GameObject clones. InitFunc must be set before Init to take effect. Next
 * deactivates the slot at index, passes it to play with args, and advances, wrapping back to 0
 * after max-1 so the oldest clone is reused.
 */
using UnityEngine;
using System.Collections.Generic;

public class Pool
{
	public delegate void initFunc(GameObject obj);
	public initFunc InitFunc;
	public delegate void playFunc(GameObject obj, object args);
	public playFunc play;

	List<GameObject> list = new List<GameObject>();
	int index;
	int max = 20;
	
	public Pool(){}
	
	public void Init(GameObject t, int _max)
	{
		max = _max;
		
		for(int i = 0; i < max; ++i)
		{
			GameObject obj = Object.Instantiate(t) as GameObject;
			list.Add(obj);
			if(InitFunc != null) InitFunc(obj);
			obj.gameObject.SetActive(false);
		}
	}
	
	public void Next(object args)
	{
		if(index >= max)index = 0;
		GameObject t = list [index];
		t.gameObject.SetActive(false);
		if(play != null) play(t, args);
		index ++;
	}
}
