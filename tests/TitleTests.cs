/*
 * Checks the title scene (level 0), its shop and links, the results scene (level 3) and saved
 * progress. Most tests call Player.Reset, set PlayerPrefs keys, load a level with Play.Load or
 * Play.Start, then read view fields or the harness's printed lines. The printed lines cover opened
 * addresses, ad and service calls, sounds and "level" loads. The last test runs the built App.dll
 * twice as child processes, feeding commands on standard input, to show progress kept in
 * playerprefs.txt between runs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests
{
	/// <summary>
	/// The locale picks the title sprite, the x position of plusObj and Localization.language.
	/// </summary>
	[Theory]
	[InlineData("ko_KR.UTF-8", "heyman01-title_kor", 150, "Korea")]
	[InlineData("ja_JP.UTF-8", "heyman01-title_jpn", 170, "Japan")]
	[InlineData("en_US.UTF-8", "heyman01-title_eng", 190, "English")]
	public void TitleShowsCoinsAndArtInTheSystemLanguage(string lang, string title, float plus, string language)
	{
		Player.Reset();
		PlayerPrefs.SetInt("coin", 4321);
		// LANG is cleared in finally, so later tests never see it even if the load throws.
		Environment.SetEnvironmentVariable("LANG", lang);
		try
		{
			Play.Load(0);
		}
		finally
		{
			Environment.SetEnvironmentVariable("LANG", null);
		}
		StartScript s = Play.Find<StartScript>();
		Assert.Equal("4,321", Play.Find<StartView>().lbCoin.text);
		Assert.Equal(title, s.title.spriteName);
		Assert.Equal(plus, s.plusObj.transform.localPosition.x);
		Assert.Equal(language, Localization.language);
		// The man sprite switches from man01 to man02 within 0.1 s.
		UI2DSprite man = Play.Find<SwtchSprite>().GetComponent<UI2DSprite>();
		Assert.Equal("man01", man.sprite2D.name);
		Play.Do("wait 0.1");
		Assert.Equal("man02", man.sprite2D.name);
	}

	[Fact]
	public void TheReviewPromptShowsOnEveryFifthStartUntilAccepted()
	{
		Play.Start(0);
		GameObject prompt = Play.Find<Review>().child;
		// The prompt stays hidden on the first four loads, shows on the fifth, and Cancel hides
		// it.
		for (int i = 0; i < 4; i++)
		{
			Assert.False(prompt.activeSelf);
			Play.Load(0);
			prompt = Play.Find<Review>().child;
		}
		Assert.True(prompt.activeSelf);
		Play.Do("click ReviewCancel");
		Assert.False(prompt.activeSelf);

		// With review_count at 1, OK prints the store address. Loading again with the same count
		// leaves the prompt hidden, so accepting stops it.
		PlayerPrefs.SetInt("review_count", 1);
		Play.Load(0);
		Assert.Equal("url " + Common.storeURL + "\n", Play.Do("click ReviewOK"));
		PlayerPrefs.SetInt("review_count", 1);
		Play.Load(0);
		Assert.False(Play.Find<Review>().child.activeSelf);
	}

	[Fact]
	public void StartLoadsTheBarGame()
	{
		// From the title, StartGame loads level 2.
		Assert.Contains("level 2", Play.Start(0, "click StartGame"));
	}

	[Fact]
	public void LinksOffersAndServiceScreensOpen()
	{
		// Each link button prints its address in click order, the offers and service buttons print
		// their calls, and Advertise shows the wait message. HideSocial hides the social panel.
		string printed = Play.Start(0, "click OpenNanu", "click Review", "click HeyManGames", "wait 1", "click Advertise",
			"click ShowOffer", "click ShowSocial", "click LeaderBoard", "click Archivement", "click HideSocial");
		Assert.Contains("url https://game.nanoo.so/perfectworld\nurl " + Common.storeURL + "\nurl http://games.example/heyman/heyman.html\n", printed);
		Assert.Contains("url https://play.google.com/store/apps/details?id=com.example.perfectworld", printed);
		Assert.Contains("tapjoy ShowOffers\n", printed);
		Assert.Contains("social leaderboard\nsocial achievements\n", printed);
		Assert.True(Msg.self.pl.activeSelf);
		Assert.Equal("Please wait a moment.", Msg.self.lb.text);
		Assert.False(Play.Find<StartView>().social.gameObject.activeSelf);
		// Showing this placement prints an interstitial after 1 s. A following Escape and wait
		// print none.
		FiveRocksUnity.FiveRocks.ShowPlacementContent("HeyMANGAME_Advertise");
		Assert.EndsWith("inmobi showInterstitial\n", Play.Do("wait 1"));
		Assert.DoesNotContain("showInterstitial", Play.Do("key Escape", "wait 1"));
	}

	[Theory]
	[InlineData(0)]
	[InlineData(3)]
	public void EscapeClosesTheTopPanelElseShowsTheBanner(int level)
	{
		// On both the title and the results scene, Escape closes the buy panel, then the shop,
		// then the social panel. With nothing open it prints the popup banner and an interstitial
		// load.
		Play.Start(level, "click ShowShop", "click BuyItem0");
		ShopView shop = Play.Find<ShopView>();
		Play.Do("key Escape");
		Assert.False(shop.plBuy.gameObject.activeSelf);
		Play.Do("key Escape");
		Assert.False(shop.gameObject.activeSelf);
		Play.Do("click ShowSocial", "key Escape");
		Assert.DoesNotContain("social", Play.Do("screen"));
		Assert.StartsWith("android ShowPopupBanner\ninmobi loadInterstitial YOUR_INMOBI_INTERSTITIAL_ID\n", Play.Do("key Escape"));
	}

	[Theory]
	[InlineData(0)]
	[InlineData(3)]
	public void BuyingAnUpgradeTakesItsCostAndSavesTheLevel(int level)
	{
		Play.Start(level, "click ShowShop", "click BuyItem1");
		ShopView shop = Play.Find<ShopView>();
		// Item 1 costs 100. After buying, the coins are 900 and lv1 is saved as 1. The card shows
		// LV 1 to LV 2 and 110% to 120%, the first level marker lights, and the next one tweens.
		Assert.Equal("100", shop.buyItem.lbCost.text);
		Play.Do("click Buy");
		Assert.Equal(900, PlayerPrefs.GetInt("coin"));
		Assert.Equal(1, PlayerPrefs.GetInt("lv1"));
		Assert.Equal("900", shop.coin[0].text.Replace(",", ""));
		Assert.Equal(new[] { "LV 1", "LV 2" }, shop.uis[1].lbLV.Select(l => l.text));
		Assert.Equal(new[] { "110%", "120%" }, shop.uis[1].lbDesc.Select(l => l.text));
		Assert.True(shop.uis[1].count[0].activeSelf);
		Assert.NotNull(shop.uis[1].count[1].GetComponent<TweenAlpha>());
		Assert.False(shop.plBuy.gameObject.activeSelf);
		Play.Do("click BuyItem0", "click Cancel");
		Assert.False(shop.plBuy.gameObject.activeSelf);
		// Back closes the shop and the title coin label shows the new total.
		Assert.Contains("/lbCoin: 900\n", Play.Do("click Back", "screen"));
		Assert.False(shop.gameObject.activeSelf);
	}

	[Theory]
	[InlineData(99, 0, false, "110%")]
	[InlineData(100, 0, true, "110%")]
	[InlineData(5000, 10, false, "MAX")]
	public void TheBuyButtonNeedsTheCostAndALevelToGo(int coin, int lv, bool on, string next)
	{
		Player.Reset();
		PlayerPrefs.SetInt("coin", coin);
		PlayerPrefs.SetInt("lv0", lv);
		Play.Load(0, "click ShowShop");
		UIUpgradeItem item = Play.Find<ShopView>().uis[0];
		Assert.Equal(on, item.btnBuy.enabled && item.btnBuy.isEnabled);
		Assert.Equal(lv == 10 ? "upgrade_max" : "upgrade_preview", item.btnBuy.normalSprite);
		Assert.Equal(next, item.lbDesc[1].text);
		Assert.Equal(on ? "" : "button BuyItem0 is disabled\n", Play.Do("click BuyItem0"));
		if (on)
		{
			Assert.Equal("button BuyItem0 is disabled\n", Play.Do("click Buy", "click BuyItem0"));
		}
	}

	[Fact]
	public void ResultsShowTheScoreAndRestartAfterASecond()
	{
		Player.Reset();
		PlayerPrefs.SetInt("coin", 123);
		PlayerPrefs.SetInt("score", 4);
		PlayerPrefs.SetInt("best", 6);
		PlayerPrefs.SetInt("stage", 5);
		string printed = Play.Load(3, "wait 0.5");
		Assert.Contains("inmobi loadInterstitial", printed);
		Assert.Contains("tapjoy GetTapPoints", printed);
		ResultView v = Play.Find<ResultView>();
		Assert.Equal("123", v.lbCoin.text);
		// Stored score 4 and best 6 show as 5 and 7, and the stage steps from 5 to 4.
		Assert.Equal("5", v.result.lbScore.text);
		Assert.Equal("7", v.result.lbBest.text);
		Assert.Equal("restart", v.btnRestart.normalSprite);
		Assert.Equal(4, PlayerPrefs.GetInt("stage"));
		// A click at 0.5 s loads nothing; after another 0.5 s StartGame loads level 2.
		Assert.DoesNotContain("level", Play.Do("click StartGame"));
		Assert.Equal("url https://game.nanoo.so/perfectworld\nurl http://games.example/heyman/heyman.html\ntapjoy ShowOffers\n",
			Play.Do("click OpenNanu", "click HeyManGames", "click ShowOffers"));
		Assert.True(Msg.self.pl.activeSelf);
		Assert.Contains("level 2", Play.Do("wait 0.5", "click StartGame"));
	}

	[Theory]
	[InlineData(0, 0)]
	[InlineData(49, 47)]
	public void ResultsStepTheStageBackWithinTheRows(int stage, int after)
	{
		Player.Reset();
		PlayerPrefs.SetInt("stage", stage);
		Play.Load(3);
		Assert.Equal(after, PlayerPrefs.GetInt("stage"));
	}

	[Fact]
	public void ResultsAfterAClearShowTheClearPanelAndAnInterstitialEveryThirdVisit()
	{
		Player.Reset();
		PlayerPrefs.SetInt("clear", 1);
		// Over four loads with the clear flag set, two print an interstitial load.
		int ads = Enumerable.Range(0, 4).Count(i => Play.Load(3, "wait 0.1").Contains("inmobi loadInterstitial"));
		ResultView v = Play.Find<ResultView>();
		Assert.Equal(2, ads);
		Assert.True(v.clear.gameObject.activeSelf);
		Assert.False(v.result.gameObject.activeSelf);
		Assert.Equal("first_restart", v.btnRestart.normalSprite);
	}

	[Fact]
	public void ProgressOutlivesARestartOfTheProgram()
	{
		string prefs = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
		// The prefs file is deleted before and after, so the first run starts fresh and leaves
		// nothing behind.
		File.Delete(prefs);
		// Buying item 2 for 100 leaves 900 coins. StartGame on the title loads level 2, and the
		// second click passes its tutorial.
		Run(0, "click ShowShop\nclick BuyItem2\nclick Buy\nclick StartGame\nclick StartGame\n");
		string second = Run(2, "screen\n");
		File.Delete(prefs);
		Assert.Contains("label game/view/coin: 900", second);
		Assert.DoesNotContain("tutorial", second);
		Assert.Contains("sound bgm_ingame", second);
	}

	static string Run(int level, string input)
	{
		// The app is started with the level as its argument, from the test output folder where
		// App.dll and playerprefs.txt live.
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "App.dll " + level)
		{
			WorkingDirectory = AppContext.BaseDirectory,
			RedirectStandardInput = true,
			RedirectStandardOutput = true
		};
		using Process p = Process.Start(start);
		p.StandardInput.Write(input);
		// Closing input ends the command stream so the app can exit.
		p.StandardInput.Close();
		// Output is read to the end before waiting, so a full output pipe cannot block the child.
		string output = p.StandardOutput.ReadToEnd();
		p.WaitForExit();
		return output;
	}
}
