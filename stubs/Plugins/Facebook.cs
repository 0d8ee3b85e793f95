// Stand-in for the Facebook plug-in (not available here): each call prints one line and calls back at once.
using System;
using System.Collections.Generic;
using UnityEngine;

public class FBResult
{
	public string Error;
	public string Text;
	public Texture2D Texture;
}

public static class FB
{
	public static bool IsLoggedIn { get; private set; }

	public static void Init(Action onInitComplete, Action<bool> onHideUnity, string authResponse)
	{
		Console.WriteLine("facebook init");
		onInitComplete();
	}

	public static void Login(string scope, Action<FBResult> callback)
	{
		// Login always succeeds here; the real SDK asks the user and can fail.
		IsLoggedIn = true;
		Console.WriteLine("facebook login");
		callback(new FBResult());
	}

	public static void Logout()
	{
		IsLoggedIn = false;
		Console.WriteLine("facebook logout");
	}

	public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture, string mediaSource, string actionName, string actionLink, string reference, Dictionary<string, string[]> properties, Action<FBResult> callback)
	{
		string post = link + " " + linkName + " " + linkDescription;
		Console.WriteLine("facebook feed " + post);
		callback(new FBResult { Text = post });
	}
}
