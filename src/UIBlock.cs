/*
 * Shows a Block as two side sprites and an optional coin. A NONE side is hidden. Set puts the coin
 * at x -280 for 1 and at x +280 for 2, and hides it for any other value.
 */
using UnityEngine;

public class UIBlock : MonoBehaviour {
	public UISprite left, right, coin;

	float coinPos = 280;

	public void Init(Block b)
	{
		SetBlock(left, b.left, b.rLeft);
		SetBlock(right, b.right, b.rRight);
		Set(b.coin);
	}

	public void Set(int i)
	{
		coin.gameObject.SetActive(false);
		switch(i)
		{
		case 1: 
			coin.gameObject.SetActive(true);
			coin.transform.localPosition = new Vector3(-coinPos, 0, 0);
			break;
		case 2: 
			coin.gameObject.SetActive(true);
			coin.transform.localPosition = new Vector3(coinPos, 0, 0);
			break;
		}
	}

	void SetBlock(UISprite sp, BLOCK b, int rnd)
	{
		sp.gameObject.SetActive(true);
		switch(b)
		{
		case BLOCK.BIG: sp.spriteName = "villain03"; break;
		case BLOCK.MID: sp.spriteName = "villain02"; break;
		case BLOCK.SMALL: sp.spriteName = "villain01"; break;
		case BLOCK.NONE: sp.gameObject.SetActive(false); break;
		// MAN and FEVER append rnd to the name, so an rnd of 2 gives "human02".
		case BLOCK.MAN: sp.spriteName = "human0"+rnd; break;
		case BLOCK.FEVER: sp.spriteName = "villain0"+rnd; break;
		}
	}
}
