using UnityEngine;

/// <summary>
/// Reports leaderboard scores and threshold achievements through HeyManSocial; the four public
/// arrays are the trigger values for each achievement group.
/// </summary>
public class CustomGooglePlay : MonoBehaviour
{
	private SaveData save = new SaveData();
	
	public int[] combo;
	public int[] heyPoint;
	public int[] tower;
	public int[] villian;

	public CustomGooglePlay()
	{
	}

	public void SendResult() {
		
		save.Load();
		string leaderBoard = string.Empty;
		string comboBoard = string.Empty;
		leaderBoard = HeyManSocial.GetInstance().androidLeaderBoardName;
		comboBoard = HeyManSocial.GetInstance().androidLeaderBoardComboName;
	}

	public void SendResult(int score) {
		string leaderBoard = string.Empty;
		leaderBoard = HeyManSocial.GetInstance().androidLeaderBoardName;
		HeyManSocial.GetInstance().SendReportScore(score, leaderBoard);
	}
	
	public void SendAchievement(int _combo, int _score,
	                            int _point, int _villain) {
		
		string str = CheckTable(_combo, combo, 0);
		if(str != string.Empty)
			HeyManSocial.GetInstance().SendReportAchivementByHashKey(str);

		// Offsets into androidAchivementIDArray: combo IDs start at 0, tower at 7, heyPoint at 14,
		// villian at 21, so each table holds at most seven entries.
		str = CheckTable(_score, tower, 50 - 43);
		if(str != string.Empty)
			HeyManSocial.GetInstance().SendReportAchivementByHashKey(str);
		
		str = CheckTable(_point, heyPoint, 57 - 43);
		if(str != string.Empty)
			HeyManSocial.GetInstance().SendReportAchivementByHashKey(str);
		
		str = CheckTable(_villain, villian, 64 - 43);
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
	/// Only an exact match counts, so a value that skips past a threshold earns nothing; no match
	/// returns an empty string and callers then send nothing.
	/// </summary>
	private string CheckTable(int val, int[] arr, int start) {
		string result = string.Empty;
		for(int i=0; i<arr.Length; i++) {
			if(val == arr[i]) {
				result = HeyManSocial.GetInstance().androidAchivementIDArray[start+i];
				return result;
			}
		}
		return result;
	}
	
	public void SendAchivement(int index) {
		string str = string.Empty;
		str = HeyManSocial.GetInstance().androidAchivementIDArray[index];
		HeyManSocial.GetInstance().SendReportAchivementByHashKey(str);
	}
}
