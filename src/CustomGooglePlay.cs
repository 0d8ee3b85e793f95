/*
 * Reports scores and achievements through HeyManSocial. Each achievement table maps exact stat
 * values to positions in HeyManSocial's achievement ID array, shifted by a per-table start index.
 * The inspector arrays and that ID array must therefore line up.
 */
using UnityEngine;

public class CustomGooglePlay : MonoBehaviour
{
	private SaveData save = new SaveData();
	
	public int[] combo;
	public int[] heyPoint;
	public int[] tower;
	public int[] villian;

	public void SendResult() {
		
		save.Load();
		string leaderBoard = HeyManSocial.GetInstance().androidLeaderBoardName;
		string comboBoard = HeyManSocial.GetInstance().androidLeaderBoardComboName;
	}

	public void SendResult(int score) {
		string leaderBoard = HeyManSocial.GetInstance().androidLeaderBoardName;
		HeyManSocial.GetInstance().SendReportScore(score, leaderBoard);
	}
	
	public void SendAchievement(int _combo, int _score,
	                            int _point, int _villain) {
		
		string str = CheckTable(_combo, combo, 0);
		if(str != string.Empty)
			HeyManSocial.GetInstance().SendReportAchivementByHashKey(str);

		// The tower table is checked against the score, with IDs starting at 7.
		str = CheckTable(_score, tower, 7);
		if(str != string.Empty)
			HeyManSocial.GetInstance().SendReportAchivementByHashKey(str);
		
		str = CheckTable(_point, heyPoint, 14);
		if(str != string.Empty)
			HeyManSocial.GetInstance().SendReportAchivementByHashKey(str);
		
		str = CheckTable(_villain, villian, 21);
		if(str != string.Empty)
			HeyManSocial.GetInstance().SendReportAchivementByHashKey(str);
		
	}

	public void SendAchievement(int score)
	{
		string str = CheckTable(score, tower, 50);
		if(str != string.Empty)
			HeyManSocial.GetInstance().SendReportAchivementByHashKey(str);
	}
	
	/// <summary>
	/// Linear search for an exact match. For example, val 50 in {10, 50, 100} with start 7 returns
	/// ID 8, while 51 returns empty, so nothing is sent.
	/// </summary>
	private string CheckTable(int val, int[] arr, int start) {
		for(int i=0; i<arr.Length; i++) {
			if(val == arr[i]) {
				return HeyManSocial.GetInstance().androidAchivementIDArray[start+i];
			}
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Index addresses the ID array directly, with no table lookup.
	/// </summary>
	public void SendAchivement(int index) {
		HeyManSocial.GetInstance().SendReportAchivementByHashKey(HeyManSocial.GetInstance().androidAchivementIDArray[index]);
	}
}
