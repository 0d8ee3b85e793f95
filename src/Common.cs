/*
 * Shared tuning values read by the game: timer limits and bonuses, fever length and trigger count,
 * continue cost and queue length.
 */
using UnityEngine;

public static class Common {
	public static SystemLanguage lang;
	
	/// <summary>
	/// Number of rows Game keeps queued in its block list.
	/// </summary>
	public static int max 		= 9;
	public static float feverTime = 3;
	public static float time	= 45;
	public static float maxTime	= 60;
	public static string packageName = "com.jalvavel.perfectworld.JalvaVelFrameWorkActivity";
	public static string storeURL = "https://play.google.com/store/apps/details?id=com.jalvavel.perfectworld";
	public static int useCoin = 200;
	public static float cancelTime = 0.8f;
	public static float addTime = 1f;
	public static float warningTime = 5f;
	public static float addFeverTime = 0.1f;
	public static int maxLV = 10;
	public static int freeCount = 10;
	public static int maxContinue = 3;
	/// <summary>
	/// Consecutive taps needed to start fever, lowered by upgrade level lv[2].
	/// </summary>
	public static int MAXHEY = 50;
	public static int remainFever = 10;
	public static string date = "yyyy-MM-dd";
}
