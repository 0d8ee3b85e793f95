/// <summary>
/// Timer drain tier: Game.Damaged moves to the next entry once the score passes this entry's score.
/// </summary>
[System.Serializable]
public class DamageData
{
	public int score;
	public float damage;
}
