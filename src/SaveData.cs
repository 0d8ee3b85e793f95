/*
 * Holds persistent progress and mirrors it to PlayerPrefs. Load uses each field's current value as
 * the default, so a first run gets 1000 coins and zeros elsewhere. The tutorial flag is written
 * only by the TUTORIAL setter, not by Save.
 */
using UnityEngine;

public class SaveData
{
	public int tutorial;
	public int coin	= 1000;
	public int score;
	public int stage;
	public int best;
	public int clear;
	
	/// <summary>
	/// Upgrade levels read by Game: [0] raises the time cap, [1] lengthens fever, and [2] lowers
	/// the fever trigger count.
	/// </summary>
	public int[] lv = new int[3];
	public int from;
	public int to;
	public int addCount;

	public void Save() {		
		PlayerPrefs.SetInt("coin", coin);
		PlayerPrefs.SetInt("stage", stage);
		PlayerPrefs.SetInt("score", score);
		PlayerPrefs.SetInt("lv0", lv[0]);
		PlayerPrefs.SetInt("lv1", lv[1]);
		PlayerPrefs.SetInt("lv2", lv[2]);
		PlayerPrefs.SetInt("from", from);
		PlayerPrefs.SetInt("to", to);
		PlayerPrefs.SetInt("addCount", addCount);
		PlayerPrefs.SetInt("best", best);
		PlayerPrefs.SetInt("clear", clear);
	}
	
	public void Load() {
		tutorial = PlayerPrefs.GetInt("tutorial", tutorial);
		coin = PlayerPrefs.GetInt("coin", coin);
		stage = PlayerPrefs.GetInt("stage", stage);
		score = PlayerPrefs.GetInt("score", score);
		lv[0] = PlayerPrefs.GetInt("lv0", lv[0]);
		lv[1] = PlayerPrefs.GetInt("lv1", lv[1]);
		lv[2] = PlayerPrefs.GetInt("lv2", lv[2]);
		from = PlayerPrefs.GetInt("from", from);
		to = PlayerPrefs.GetInt("to", to);
		addCount = PlayerPrefs.GetInt("addCount", addCount);
		best = PlayerPrefs.GetInt("best", best);
		clear = PlayerPrefs.GetInt("clear", clear);
		
		// While the tutorial is unseen, Load writes the current values back so the keys exist.
		if(tutorial == 0) {
			Save();
		}
	}
	
	public int TUTORIAL {
		get {
			return tutorial;
		}
		set {
			tutorial = value;
			PlayerPrefs.SetInt("tutorial", tutorial);
		}
	}
	
	public void Clear() {
		// Deletes every PlayerPrefs key, not only the ones this class writes.
		PlayerPrefs.DeleteAll();
	}
}
