/*
 * Lazily created singleton over Unity's Social API that reports scores, marks achievements fully
 * complete and opens the platform's leaderboard and achievement screens; each report ignores its
 * success result.
 */
using UnityEngine;

public class HeyManSocial
{
	static HeyManSocial instance;

	public string androidLeaderBoardName = "leaderboard_stage";
	public string androidLeaderBoardComboName = "leaderboard_combo";
	// 0 to 49 one per stage row, 50 to 56 the tower thresholds (CustomGooglePlay tables hold at
	// most seven entries).
	public string[] androidAchivementIDArray = new string[57];

	HeyManSocial()
	{
		// Fills the IDs as "achievement_0" through "achievement_56", one per slot of the 57-entry
		// array.
		for(int i=0; i<androidAchivementIDArray.Length; i++)
			androidAchivementIDArray[i] = "achievement_" + i;
	}

	public static HeyManSocial GetInstance()
	{
		if(instance == null)
			instance = new HeyManSocial();
		return instance;
	}

	public void SendReportScore(long score, string board)
	{
		Social.ReportScore(score, board, success => {});
	}

	public void SendReportAchivementByHashKey(string id)
	{
		// Progress 100.0 means fully unlocked, so an achievement is never reported partly done.
		Social.ReportProgress(id, 100.0, success => {});
	}

	public void ShowLeaderBoardUI()
	{
		Social.ShowLeaderboardUI();
	}

	public void ShowAchivementUI()
	{
		Social.ShowAchievementsUI();
	}
}
