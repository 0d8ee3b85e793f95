/*
 * Flies a sprite along a projectile arc. Init or InitStar picks a slightly reduced power and a
 * launch angle that leans left or right. LateUpdate then advances time, places the object relative
 * to its start and hides it after life seconds.
 */
using UnityEngine;

public class Parabola : MonoBehaviour {

    public float life = 5f;
	public UISprite sprite;
	
	public float power;
	public float angle;
	public float g;
	
	private Vector3 vStart;
	
	private float t;

	public void Awake() {
		sprite = GetComponent<UISprite>();
	}
	
	void LateUpdate () {
        t += Time.deltaTime;
        if (t >= life)
        {
            gameObject.SetActive(false);
        }
		float x = power * Mathf.Cos(angle * Mathf.PI / 180f) * t;
		// This is standard projectile motion: with power 10, angle 90, g 10 and t 1, x is 0 and y
		// is 10 - 5 = 5.
		float y = power * Mathf.Sin(angle * Mathf.PI / 180f) * t - g * t * t / 2f;
		
		transform.localPosition = vStart + new Vector3(x, y, 0);
	}

    public void InitStar(Vector3 start, float _power, bool left)
    {
        t = 0;
        // Power lands in the top fifth of the given value, so _power 10 gives 8 to 10.
        power = _power - Random.Range(0, _power * 0.2f);
        if (left)
        {
            angle = Random.Range(95f, 105f);
        }
        else
        {
            angle = Random.Range(75f, 85f);
        }
        vStart = start;

        // Integer Random.Range excludes its maximum, so the name is star1 to star4.
        sprite.spriteName = "star" + Random.Range(1, 5);
        sprite.MakePixelPerfect();

        gameObject.SetActive(true);
    }

    public void Init(Vector3 start, float _power, bool left)
    {
        t = 0;
        power = _power - Random.Range(0, _power * 0.2f);
        if (left)
        {
            angle = Random.Range(95f, 105f);
        }
        else
        {
            angle = Random.Range(75f, 85f);
        }
        vStart = start;
        
        gameObject.SetActive(true);
    }
}
