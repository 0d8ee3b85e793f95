/*
 * Checks the game's social, web and Facebook calls by the lines they print, using level 3 for
 * achievements, level 0 for the title buttons and level 2 for the retry panel and post texts. Tap
 * waits frame by frame until the bar is where it wants before tapping, so a hit or miss comes from
 * position rather than a fixed time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SocialTests
{
	[Fact]
	public void AchievementsFireOnlyAtAnExactThreshold()
	{
		Play.Start(3, "wait 0.1");
		CustomGooglePlay gp = Play.Find<CustomGooglePlay>();

		// Calling Do with no commands only empties the captured output, so the check below sees
		// just these three sends.
		Play.Do();
		gp.SendAchievement(10);
		gp.SendAchievement(11);
		gp.SendAchievement(20);
		// Only the thresholds 10 and 20 print, as achievement_50 and achievement_51; 11 prints
		// nothing.
		Assert.Equal("social achievement achievement_50\nsocial achievement achievement_51\n", Play.Do());
	}

	// Taps once the bar is within 30 of the good zone's centre (hit) or over 100 from it (miss),
	// then lets the jump and its result play out.
	static string Tap(bool hit)
	{
		View4 v = Play.Find<View4>();
		// Each wait 0.01 rounds to one frame, so the search gives up after 300 frames, five
		// seconds of play.
		for (int i = 0; i < 300; i++)
		{
			float d = Mathf.Abs(v.bar.transform.localPosition.x - v.sucess.transform.localPosition.x);
			if (Game4.self.bStart && (hit ? d < 30 : d > 100))
				break;
			Play.Do("wait 0.01");
		}
		return Play.Do("tap", "wait 6");
	}

	[Fact]
	public void RetryPanelPostsTextAndStoreLinkAndWithCoinAddsCoins()
	{
		Play.Start(2, "click StartGame", "wait 3");
		Tap(false);
		int coin = Game4.self.save.coin;
		// A failed login logs out, so the next post starts a login again.
		Play.Find<SocialPostString>().LoginCallback(new FBResult { Error = "cancelled" });

		string s = Play.Do("click PostTwitter", "click PostFacebook");
		string url = s.Split('\n').Single(l => l.StartsWith("url "));
		Assert.StartsWith("url https://twitter.com/intent/tweet?text=", url);
		// The tweet text is URL-escaped, so it is unescaped before checking that it ends with a
		// space and the store link.
		Assert.EndsWith(" " + Common.storeURL, Uri.UnescapeDataString(url));
		Assert.Contains("facebook login\n", s);
		Assert.DoesNotContain("facebook feed", s);

		s = Play.Do("click PostFacebookWithCoin", "click PostTwitterWithCoin", "screen");
		Assert.Contains("facebook feed " + Common.storeURL + " " + Define.self.NAME + " ", s);
		// Each of the two with-coin posts adds useCoin once.
		Assert.Equal(coin + 2 * Common.useCoin, PlayerPrefs.GetInt("coin"));
		Assert.Contains("label game/view/coin: " + (coin + 2 * Common.useCoin).ToString("N0") + "\n", s);
	}

	[Fact]
	public void TitleOpensServiceScreensAndStagesReachLeaderboardAndAchievements()
	{
		Play.Start(0, "wait 0.1");
		PlayerPrefs.SetInt("tutorial", 1);
		PlayerPrefs.SetInt("stage", 9);
		string s = Play.Do("click ShowSocial", "click LeaderBoard", "click Archivement", "click StartGame", "wait 3");
		Assert.Contains("social leaderboard\nsocial achievements\n", s);

		s = Tap(true);
		// Passing stage 9 prints achievement_50, the one SendAchievement(10) gives in the first
		// test, then the one for row data[10].
		Assert.Contains("social achievement achievement_50\nsocial achievement achievement_" + Game4.self.data[10].index + "\n", s);
		Tap(false);
		Assert.Contains("social score 11 leaderboard_stage\n", Play.Do("click GoResult"));
	}

	[Fact]
	public void PostTextsAreEveryWellFormedLineInTheSystemLanguage()
	{
		string[][] twitter = Lines("twitter"), facebook = Lines("facebook");
		string[] langs = { "ko_KR.UTF-8", "ja_JP.UTF-8", "en_US.UTF-8" };
		try
		{
			for (int i = 0; i < 3; i++)
			{
				Environment.SetEnvironmentVariable("LANG", langs[i]);
				UnityEngine.Random.InitState(1);
				Assert.DoesNotContain("Line is Error", Play.Start(2));
				SocialPostString post = Play.Find<SocialPostString>();
				// Column i of each line holds the text for langs[i]; 100 draws are expected to hit
				// every line's text and nothing else.
				Assert.Equal(twitter.Select(v => v[i]).OrderBy(t => t), Enumerable.Range(0, 100).Select(n => post.GetRandomTwitterString()).Distinct().OrderBy(t => t));
				Assert.Equal(facebook.Select(v => v[i]).OrderBy(t => t), Enumerable.Range(0, 100).Select(n => post.GetRandomFacebookString()).Distinct().OrderBy(t => t));
			}
		}
		finally
		{
			Environment.SetEnvironmentVariable("LANG", null);
		}
	}

	static string[][] Lines(string file)
	{
		return File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", file + ".txt")).Select(l => l.Split(',')).ToArray();
	}
}
