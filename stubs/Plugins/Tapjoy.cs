// Stand-in for the Tapjoy plug-in (not available here): each call prints one line.
using System;

public static class TapjoyPlugin
{
	public static void GetTapPoints()
	{
		Console.WriteLine("tapjoy GetTapPoints");
	}
}

public static class TapjoyPluginAndroid
{
	public static void ShowOffers()
	{
		Console.WriteLine("tapjoy ShowOffers");
	}
}
