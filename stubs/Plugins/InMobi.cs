// Stand-in for the InMobi plug-in (not available here): each call prints one line; a loaded interstitial shows once.
using System;

public enum InMobiAdPosition
{
	BottomCenter
}

public enum InMobiAdSize
{
	Banner
}

public static class InMobiAndroid
{
	static bool loaded;

	public static void init(string id, object options)
	{
		Console.WriteLine("inmobi init " + id);
	}

	public static void loadInterstitial(string id)
	{
		loaded = true;
		Console.WriteLine("inmobi loadInterstitial " + id);
	}

	// Only a loaded interstitial shows, and only once.
	public static void showInterstitial()
	{
		if (loaded)
		{
			loaded = false;
			Console.WriteLine("inmobi showInterstitial");
		}
	}

	public static void createBanner(InMobiAdPosition position, string id, InMobiAdSize size, int refresh)
	{
		Console.WriteLine("inmobi createBanner " + id);
	}

	public static void destroyBanner()
	{
		Console.WriteLine("inmobi destroyBanner");
	}
}
