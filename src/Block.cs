/*
 * Describes one row of two lane elements plus per-side hit counters, a coin slot and sprite
 * variants, all set up by Init.
 */
using UnityEngine;

[System.Serializable]
public class Block
{
	public BLOCK left;
	public BLOCK right;
	public BLOCK remainLeft;
	public BLOCK remainRight;
	public int coin;
	public int rLeft;
	public int rRight;

	public void Init() {
		// The element's numeric value doubles as its hit count.
		remainLeft = left;
		remainRight = right;
		coin = Random.Range(0, 8);
		SetRandom(left, ref rLeft);
		SetRandom(right, ref rRight);
	}

	void SetRandom(BLOCK b, ref int rnd) {
		if(b == BLOCK.FEVER)
			rnd = Random.Range(1, 4);
		else if(b == BLOCK.MAN)
			rnd = Random.Range(1, 3);
	}
}
