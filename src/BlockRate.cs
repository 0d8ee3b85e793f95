/// <summary>
/// Element pick weights out of 100, and the score past which Game moves to the next tier.
/// </summary>
[System.Serializable]
public class BlockRate
{
	public int big;
	public int mid;
	public int small;
	public int man;
	public int none;	
	public int floor = 50;
}
