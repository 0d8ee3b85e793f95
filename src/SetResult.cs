using UnityEngine;

public class SetResult : MonoBehaviour
{
	public UILabel lbScore;
	public UILabel lbBest;

	public void Show()
	{
		SaveData save = new SaveData();
		save.Load();
		// Saved score and best are zero-based stage indexes, shown one higher.
		lbScore.text = (save.score+1)+"";
		lbBest.text = (save.best+1)+"";
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
