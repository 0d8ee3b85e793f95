/*
 * Launches pooled Parabola sprites for enemies and stars. Awake fills a Pool with 50 clones of
 * pStar, parents each under tf, and routes Pool.Next to Play, which reads a ParabolData giving the
 * side and the sprite name. A non-empty name launches an enemy sprite with villianPower, and an
 * empty name launches a star with starPower. Both start toward (left or right, -300).
 */
using UnityEngine;
using System.Collections;

public class ParabolData
{
	public bool left;
	public string name = string.Empty;
	
	public ParabolData(bool _left, string _name)
	{
		left = _left;
		name = _name;
	}
}

public class ParabolaMgr : MonoBehaviour {
	public Transform tf;
	public Parabola pStar;
	public float left, right;
	public float starPower = 800;
	public float villianPower = 1000;
	View view;
	Pool pool = new Pool();
	int max = 50;

	void Awake()
	{
		view = GameObject.FindObjectOfType<View>();
		pool.InitFunc = Init;
		pool.play = Play;

		pool.Init(pStar.gameObject, max);
	}

	void Init(GameObject obj)
	{
		obj.transform.parent = tf;
		obj.transform.localScale = Vector3.one;
	}

	void Play(GameObject obj, object args)
	{
		ParabolData data = args as ParabolData;
		Parabola t = obj.GetComponent<Parabola>();

		Vector3 dir = new Vector3(right, -300, 0);
		if(data.left)dir.x = left;

		if(data.name.Length > 0)
		{
			t.sprite.spriteName = data.name;
			t.sprite.MakePixelPerfect();
			t.Init(dir, villianPower, data.left);
			t.transform.localScale = new Vector3(1.5f, 1.5f, 1);
		}
		else
		{
			t.InitStar(dir, starPower, data.left);
			t.sprite.MakePixelPerfect();
			t.transform.localScale = new Vector3(1.5f, 1.5f, 1);
		}
	}

	public void PlayEnemy(bool _left, string _name)
	{
		ParabolData data = new ParabolData(_left, _name);
		pool.Next(data);
	}

	public IEnumerator PlayStars(bool _left)
	{
		// The integer overload of Random.Range excludes its upper bound, so count is 1 or 2, with
		// 0.1 seconds between stars.
		int count = Random.Range(1, 3);
		for (int i=0; i < count; ++i) 
		{
			ParabolData data = new ParabolData(_left, string.Empty);
			pool.Next(data);
			yield return new WaitForSeconds(0.1f);
		}
	}
}
