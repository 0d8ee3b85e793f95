/*
 * Posts a share to Twitter by opening the web intent URL, or to Facebook through SocialPostString.
 * The "AndCoin" variants also credit Common.useCoin into Game4's save and refresh its coin labels.
 * Awake must have run before any post.
 */
using UnityEngine;
using System;

public class SocialMgr : MonoBehaviour
{
	public static SocialMgr self;
	SocialPostString post;

	void Awake()
	{
		self = this;
		post = GetComponent<SocialPostString>();
	}

	public void PostTwitter()
	{
		string text = post.GetRandomTwitterString() + " " + Define.self.STORE_URL;
		Application.OpenURL("https://twitter.com/intent/tweet?text=" + Uri.EscapeDataString(text));
	}

	public void PostFacebook()
	{
		post.CallFBLogin(Define.self.STORE_URL, Define.self.NAME, post.GetRandomFacebookString(), string.Empty);
	}

	public void PostTwitterAndCoin()
	{
		PostTwitter();
		// The coins are credited as soon as the post starts, whatever its outcome.
		AddCoin();
	}

	public void PostFacebookAndCoin()
	{
		PostFacebook();
		AddCoin();
	}

	void AddCoin()
	{
		Game4.self.save.coin += Common.useCoin;
		Game4.self.save.Save();
		Game4.self.view.ApplyCoins();
	}
}
