/*
 * Drives level 2, the bar game, through Play and checks what it prints, what PlayerPrefs holds and
 * the fields of Game4.self and its View4. Begin resets everything, seeds the random source with 1
 * and saves the chosen stage and lv1 before the game starts. TapAt then moves the bar to a set
 * distance from the success zone and taps, so the judgement rests on that offset instead of on
 * timing.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class BarGameTests
{
	// A first game from the saved stage: the tutorial's start, then the stage intro until the bar sweeps.
	static string Begin(int stage = 0, int lv1 = 0)
	{
		Player.Reset();
		UnityEngine.Random.InitState(1);
		PlayerPrefs.SetInt("stage", stage);
		PlayerPrefs.SetInt("lv1", lv1);
		return Play.Load(2, "click StartGame", "wait 3.5");
	}

	static string TapAt(float offset)
	{
		View4 v = Game4.self.view;
		v.bar.transform.localPosition = new Vector3(v.sucess.transform.localPosition.x + offset, 0);
		return Play.Do("tap");
	}

	[Fact]
	public void StagesComeInTheSystemLanguageFromTheStartToTheGoal()
	{
		Environment.SetEnvironmentVariable("LANG", "ja_JP.UTF-8");
		try
		{
			Begin();
		}
		finally
		{
			Environment.SetEnvironmentVariable("LANG", null);
		}
		string[] rows = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "data.csv"));
		Game4 g = Game4.self;
		Assert.Equal(50, g.data.Count);
		Assert.Equal(45, g.data[0].index);
		Assert.Equal(47, g.data[49].index);
		// The from label must equal the fourth comma-separated field of data.csv row 45, the row
		// every shuffle starts at.
		Assert.Equal(rows[45].Split(',')[3], g.view.lbFrom.text);
		Assert.Equal(g.data[1].name, g.view.lbTo.text);
		Assert.Equal("1", g.view.lbStage.text);
		Assert.InRange(g.view.tfBar.duration, 0.8f, 1f);
		Assert.Equal((10, 80), (g.view.perfect.width, g.view.good.width));
		Assert.True(g.bStart);

		// Load keeps PlayerPrefs, so this second start sees what the first game saved and must not
		// show the tutorial.
		Play.Load(2);
		Assert.False(g.view.tutorial.gameObject.activeSelf);
	}

	[Fact]
	public void EveryShuffleStartsAtRow45AndEndsAtRow47()
	{
		for (int seed = 0; seed < 200; seed++)
		{
			UnityEngine.Random.InitState(seed);
			Play.Start(2);
			Assert.Equal((45, 47), (Game4.self.data[0].index, Game4.self.data[49].index));
		}
	}

	[Theory]
	[InlineData(3f, Game4.RESULT.PERFECT)]
	[InlineData(40f, Game4.RESULT.GOOD)]
	[InlineData(41f, Game4.RESULT.OVER)]
	public void ATapIsJudgedByItsDistanceFromTheZone(float offset, Game4.RESULT result)
	{
		Begin();
		Assert.Contains("sound SE_stop", TapAt(offset));
		Assert.Equal(result, Game4.self.result);
	}

	[Fact]
	public void ATouchOnPauseLeavesTheBarRunning()
	{
		Begin();
		// A tap at (300, 550) is expected to land on the pause control, so no stop sound plays and
		// the bar keeps moving.
		Assert.DoesNotContain("SE_stop", Play.Do("tap 300 550"));
		Assert.True(Game4.self.bStart);
	}

	[Fact]
	public void TheManJumpsAndSkipCutsItShort()
	{
		Begin();
		TapAt(0);
		Assert.Contains("sound SE_go_heyman", Play.Do("wait 1"));
		Assert.Contains("sound SE_down2", Play.Do("click Skip"));
		Assert.True(Play.Find<Follow>().SHAKE);
		Assert.Contains("sound SE_perfect", Play.Do("wait 3"));
	}

	[Theory]
	[InlineData(0f, 1015, "SE_perfect")]
	[InlineData(20f, 1007, "SE_good")]
	public void SuccessPaysByStageAndUpgradeThenMovesOn(float offset, int coins, string sound)
	{
		Begin(4, 5);
		TapAt(offset);
		string printed = Play.Do("wait 6");
		Game4 g = Game4.self;
		Assert.Contains("sound " + sound, printed);
		Assert.Contains("social achievement achievement_" + g.data[5].index, printed);
		Assert.Equal(coins, PlayerPrefs.GetInt("coin"));
		Assert.Equal(coins.ToString("N0"), g.view.tfCoin.GetComponent<UILabel>().text);
		Assert.Equal(5, PlayerPrefs.GetInt("stage"));
		Assert.Equal(g.data[5].index, PlayerPrefs.GetInt("from"));
		Assert.Equal(g.data[6].index, PlayerPrefs.GetInt("to"));
		// The stage label shows the saved stage plus one: stage 0 shows 1, and passing from stage
		// 4 to 5 shows 6.
		Assert.Equal("6", g.view.lbStage.text);
	}

	[Fact]
	public void AMissOffersOneContinueThenLoadsTheResults()
	{
		Begin();
		TapAt(100);
		Play.Do("wait 6");
		View4 v = Game4.self.view;
		Assert.True(v.retry.gameObject.activeSelf);
		Play.Do("click CoinContinue");
		Assert.Equal(800, Game4.self.save.coin);
		Assert.Contains("stage : 0", Play.Do("click Continue", "wait 3.5"));
		TapAt(100);
		string printed = Play.Do("wait 6");
		Assert.Contains("social score 1 leaderboard_stage", printed);
		Assert.Contains("level 3", printed);
	}

	[Theory]
	[InlineData(0, 200, true, true)]
	[InlineData(2, 199, false, false)]
	public void ContinuesNeedTheFreeCountSpentOrTheCoins(int free, int coin, bool video, bool coins)
	{
		Player.Reset();
		PlayerPrefs.SetInt("free", free);
		PlayerPrefs.SetInt("coin", coin);
		Play.Load(2, "click StartGame", "wait 3.5");
		TapAt(100);
		Play.Do("wait 6");
		View4 v = Game4.self.view;
		Assert.Equal(video, v.btnVideo.enabled);
		Assert.Equal(coins, v.btnCoin.enabled);
		Assert.Equal(!video, v.remain.activeSelf);
		Assert.Equal(video, !Play.Do("click VideoContinue").Contains("disabled"));
	}

	[Fact]
	public void ANewBestAfterAContinueShowsTheBestPopup()
	{
		Begin(3);
		TapAt(100);
		Play.Do("wait 6", "click VideoContinue", "click Continue", "wait 3.5");
		TapAt(100);
		string printed = Play.Do("wait 6");
		Assert.DoesNotContain("level 3", printed);
		Assert.True(Game4.self.view.best.gameObject.activeSelf);
		Assert.Equal("4", Game4.self.view.best.lbBest.text);
		Assert.Contains("level 3", Play.Do("click BestOK"));
	}

	[Fact]
	public void PassingTheLastStageShowsTheClear()
	{
		// Stage 48 is the second to last of the 50 shuffled rows, so passing it reaches the goal;
		// the clear panel follows 2.5 seconds after the particles.
		Begin(48);
		TapAt(0);
		Play.Do("wait 6");
		Assert.True(Game4.self.view.clearParticle.activeSelf);
		Play.Do("wait 2.5");
		Assert.True(Game4.self.view.clear.gameObject.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("clear"));
		Assert.Equal(0, PlayerPrefs.GetInt("stage"));
	}

	[Fact]
	public void PauseAndFocusLossStopTimeUntilResume()
	{
		Begin();
		View4 v = Game4.self.view;
		Play.Do("click pause");
		// At timeScale 0 frames still run but deltaTime is zero, so the bar's x must not change
		// over the one-second wait.
		Assert.Equal(0f, Time.timeScale);
		float x = v.bar.transform.localPosition.x;
		Play.Do("wait 1");
		Assert.Equal(x, v.bar.transform.localPosition.x);
		Play.Do("click Resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(v.pause.gameObject.activeSelf);
		Play.Do("focus 0");
		Assert.True(v.pause.gameObject.activeSelf);
	}
}
