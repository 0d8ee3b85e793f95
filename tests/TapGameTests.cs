/*
 * Drives the level-1 tap game through the Play harness's scripted commands and checks Game's
 * fields and the printed screen and sound lines. Start seeds Unity's random generator and clicks
 * StartGame, so rows and timings repeat on every run. Tests then rewrite g.list, g.time, g.fever,
 * g.data or g.save directly before acting. Expected times subtract 1/60 for each harness step, and
 * a "wait 1" counts as 60 steps.
 */
using UnityEngine;
using Xunit;

// The tap game (level 1): rows, combo and fever, time and game over, pause, the tutorial.
public class TapGameTests
{
	static Game Start()
	{
		// A fixed seed makes the generated rows the same on every run, which the sprite and row
		// checks depend on.
		Random.InitState(1);
		Play.Start(1, "click StartGame");
		return Play.Find<Game>();
	}

	static Block Row(BLOCK left, BLOCK right, int coin = 0)
	{
		Block b = new Block { left = left, right = right };
		// coin is assigned after Init is called, so the value passed in is the one the row keeps.
		b.Init();
		b.coin = coin;
		return b;
	}

	// A blank front row clears on one hit, so each call draws one new row.
	static string Clear(Game g)
	{
		g.list[0] = new Block();
		// Returns the harness output so callers can search it for sounds.
		return Play.Do("key LeftArrow");
	}

	[Fact]
	public void RowsShowAndAHitSideClearsItsRowScoresAddsTimeFliesTheVillainAndTakesItsCoin()
	{
		Game g = Start();
		Assert.Equal(Common.max, g.list.Count);
		Assert.Equal((BLOCK.NONE, BLOCK.NONE), (g.list[0].left, g.list[0].right));
		g.list[0] = Row(BLOCK.SMALL, BLOCK.BIG, 1);
		g.list[1] = Row(BLOCK.MID, BLOCK.MAN, 2);

		// Clearing the front row keeps the count at Common.max, so the list shifts and refills.
		// row0 then shows what was row1, and the coin label rises by the cleared row's coin of 1
		// and prints with a thousands separator.
		string s = Play.Do("click Left", "screen");
		Assert.Equal(Common.max, g.list.Count);
		Assert.Equal(46 - 2 / 60f, g.time, 3);
		Assert.Contains("label game/view/lbScore: 1\n", s);
		Assert.Contains("label game/view/lbCoin: 1,001\n", s);
		Assert.Contains("sprite game/view/row0/left: villain02 (-150, -300)\nsprite game/view/row0/right: human0", s);
		Assert.Contains("sprite game/view/row0/coin: coin (280, -300)\n", s);
		Assert.Contains("sprite game/stars/star: villain01_hit", s);
	}

	/// <summary>
	/// Hits and added seconds per size are SMALL 1 and 1, MID 2 and 3, BIG 3 and 5. For BIG, two
	/// presses leave the row, the third scores, and time is 10 + 5 - 3/60.
	/// </summary>
	[Theory]
	[InlineData(BLOCK.SMALL, 1, 1f)]
	[InlineData(BLOCK.MID, 2, 3f)]
	[InlineData(BLOCK.BIG, 3, 5f)]
	public void ASideNeedsAndAddsTimeByItsSize(BLOCK size, int hits, float time)
	{
		Game g = Start();
		g.list[0] = Row(size, BLOCK.BIG);
		g.time = 10;
		for (int i = 1; i < hits; i++)
			Play.Do("key LeftArrow");
		Assert.Equal(0, g.score);
		Play.Do("key LeftArrow");
		Assert.Equal(1, g.score);
		Assert.Equal(10 + time - hits / 60f, g.time, 3);
	}

	[Fact]
	public void RowsNeverHoldTwoBystandersNorOneOnTheLastRowsDiagonal()
	{
		Game g = Start();
		// These rates make bystanders common, so the placement rule is tested over 300 drawn rows.
		g.data[0] = new BlockRate { small = 40, man = 59, floor = int.MaxValue };
		for (int i = 0; i < 300; i++)
		{
			Block last = g.list[Common.max - 1];
			// Fever is held at 0 so fever rows never replace the drawn rows being checked.
			g.fever = 0;
			Clear(g);
			Block b = g.list[Common.max - 1];
			// A bystander on the new left side may not share its row with another one, nor sit
			// diagonal to one on the previous back row's right.
			Assert.False(b.left == BLOCK.MAN && (b.right == BLOCK.MAN || last.right == BLOCK.MAN));
			Assert.False(b.right == BLOCK.MAN && last.left == BLOCK.MAN);
		}
	}

	[Fact]
	public void QuickHitsBuildTheComboAndEnoughStartFeverWhereOneHitClearsARow()
	{
		Game g = Start();
		// Two clears 0.7 s apart make a combo of 2. After 0.9 s with no hit the combo drops to 0,
		// bestCombo keeps 2, and fever reads 0.
		Clear(g);
		Play.Do("wait 0.7");
		Clear(g);
		Assert.Equal("2", Play.Find<View>().lbCombo.text);
		Play.Do("wait 0.9");
		Assert.Equal((0, 2, 0), (g.combo, g.bestCombo, g.fever));

		// One short of Common.MAXHEY, so the next clear starts fever.
		g.fever = Common.MAXHEY - 1;
		string s = Clear(g) + Play.Do("screen");
		Assert.Contains("sound bgm_fever_start\n", s);
		Assert.Contains("sprite game/view/man: fever", s);
		Assert.Contains("sprite game/view/fever: fever", s);
		Play.Do("key RightArrow");
		// The three clears so far plus this one-press fever clear give 4.
		Assert.Equal(4, g.score);
		s = Play.Do("wait " + Common.feverTime, "screen");
		Assert.Contains("sound bgm_fever_end\n", s);
		Assert.Contains("sprite game/view/man: ready_ani", s);
	}

	[Theory]
	[InlineData(0, 0)]
	[InlineData(5, 10)]
	public void FeverStartsAtItsHitCountLastsItsTimeThenHoldsBystandersOff(int lv1, int lv2)
	{
		Game g = Start();
		g.save.lv[1] = lv1;
		g.save.lv[2] = lv2;
		// Upgrade lv[2] lowers the fever threshold to Common.MAXHEY - lv2. The first clear leaves
		// feverTime at 0 and the second starts fever.
		g.fever = Common.MAXHEY - lv2 - 2;
		Clear(g);
		Assert.Equal(0, g.feverTime);
		Clear(g);
		Assert.All(g.list.GetRange(1, Common.max - 1), b => Assert.Equal((BLOCK.FEVER, BLOCK.FEVER), (b.left, b.right)));
		// Upgrade lv[1] lengthens fever by Common.addFeverTime per level. At lv1 = 5 that is
		// Common.feverTime + 5 * Common.addFeverTime, less one step already run.
		float time = Common.feverTime + lv1 * Common.addFeverTime;
		Assert.Equal(time - 1 / 60f, g.feverTime, 3);

		g.data[0] = new BlockRate { man = 98, floor = int.MaxValue };
		Play.Do("wait " + (time - 0.1f));
		Assert.Contains("sound bgm_fever_end\n", Play.Do("wait 0.1"));
		// After fever ends, the first Common.remainFever / 2 rows drawn are blank. Under the
		// bystander-heavy rates the next one holds a bystander.
		for (int i = 0; i < Common.remainFever / 2; i++)
		{
			Clear(g);
			Assert.Equal((BLOCK.NONE, BLOCK.NONE), (g.list[Common.max - 1].left, g.list[Common.max - 1].right));
		}
		Clear(g);
		Assert.Contains(BLOCK.MAN, new[] { g.list[Common.max - 1].left, g.list[Common.max - 1].right });
	}

	/// <summary>
	/// Upgrade lv0 sets the cap at 60, 63 at level 3 and 70 at level 10. The drain per second is 1
	/// below score 51, 1.5 at 51 and 2 at 151.
	/// </summary>
	[Theory]
	[InlineData(0, 0, 60, 1f)]
	[InlineData(3, 51, 63, 1.5f)]
	[InlineData(10, 151, 70, 2f)]
	public void TimeIsCappedByTheUpgradeAndDrainsFasterAsTheScoreRises(int lv0, int score, float cap, float drain)
	{
		Game g = Start();
		g.save.lv[0] = lv0;
		g.score = score;
		g.time = cap - 1;
		g.list[0] = Row(BLOCK.BIG, BLOCK.BIG);
		// BIG's 5 seconds take cap - 1 over the cap. The result is the cap less one step's drain,
		// so the drain of the two earlier presses is lost under the cap.
		Play.Do("key LeftArrow", "key LeftArrow", "key LeftArrow");
		Assert.Equal(cap - drain / 60, g.time, 3);
		Play.Do("wait 1");
		Assert.Equal(cap - drain * 61 / 60, g.time, 3);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void HittingABystanderEndsTheGameAndItsRowsOtherSideDoesNot(bool left)
	{
		Game g = Start();
		Block row = left ? Row(BLOCK.MAN, BLOCK.SMALL) : Row(BLOCK.SMALL, BLOCK.MAN);
		g.list[0] = row;
		// Pressing the side opposite the bystander scores as usual.
		Play.Do(left ? "key RightArrow" : "key LeftArrow");
		Assert.Equal(1, g.score);
		// The same row is put back so the next press hits the bystander. That press ends the game
		// without scoring, and after 2.4 s the game-over art and retry panel show.
		g.list[0] = row;
		string s = Play.Do(left ? "key LeftArrow" : "key RightArrow", "wait 2.4", "screen");
		Assert.False(g.bStart);
		Assert.Equal(1, g.score);
		Assert.Contains("sprite game/view/man: gameover_heyman", s);
		Assert.Contains("sprite game/view/logo: gameover (0, 200)\nsprite game/view/angry: people_angry", s);
		Assert.Contains("panel game/view/retry\n", s);
	}

	[Fact]
	public void TimeRunsOutToGameOverWhoseRetryGoesOnByVideoAfter3sAndTheNextLoadsResults()
	{
		Game g = Start();
		Play.Do("wait 1");
		Assert.Equal(Common.time - 61 / 60f, g.time, 3);
		g.time = 0.5f;
		// At 0.5 s left, the time runs out within the 3 s wait.
		Assert.Contains("sound bgm_gameover\n", Play.Do("wait 3"));
		// After ShowVideo, play resumes only once 3 s have passed: the game is stopped at 2.9 s
		// and running at 3.0 s.
		Play.Do("click ShowVideo", "wait 2.9");
		Assert.False(g.bStart);
		Play.Do("wait 0.1");
		Assert.True(g.bStart);
		Assert.DoesNotContain("logo", Play.Do("screen"));
		g.time = 0.1f;
		// A second run-out loads level 3 and does not stop at the game-over panel.
		Assert.Contains("level 3\n", Play.Do("wait 3"));
	}

	[Theory]
	[InlineData(199, "button FreeContinue is disabled\n", 199)]
	[InlineData(200, "sound bgm_ingame\n", 0)]
	public void TheCoinContinueTakesItsPriceAndNeedsIt(int coin, string said, int left)
	{
		Game g = Start();
		g.save.coin = coin;
		g.time = 0;
		// The wait lets the game-over panel with FreeContinue appear.
		Play.Do("wait 2.5");
		// The continue costs 200. At 199 the button is disabled and the coins stay; at 200 play
		// resumes and the saved coin goes to 0.
		Assert.Contains(said, Play.Do("click FreeContinue"));
		Assert.Equal(left, PlayerPrefs.GetInt("coin"));
	}

	[Fact]
	public void PauseOrFocusLossStopsTimeAndTheSideButtonsTillATouchOrResume()
	{
		Game g = Start();
		float time = g.time;
		// While paused, time holds, Left is hidden, and the resume panel shows. A tap anywhere
		// restarts time and brings Left back.
		string s = Play.Do("click Pause", "wait 1", "click Left", "screen");
		Assert.Equal(time, g.time);
		Assert.Contains("button Left is not shown\n", s);
		Assert.Contains("panel game/view/resume\n", s);
		Play.Do("tap 100 100", "wait 1");
		Assert.True(g.time < time);
		Assert.Contains("button game/view/Left: on", Play.Do("screen"));

		time = g.time;
		// Losing focus also holds time. It runs again only after focus returns and Resume is
		// clicked.
		Play.Do("focus 0", "wait 1");
		Assert.Equal(time, g.time);
		Play.Do("focus 1", "click Resume", "wait 1");
		Assert.True(g.time < time);
	}

	[Fact]
	public void TheFirstGameShowsTheTutorialWhoseButtonStartsItAndTheNextSkipsIt()
	{
		// Without the StartGame click the tutorial holds the game stopped.
		Play.Start(1, "wait 1");
		Assert.False(Play.Find<Game>().bStart);
		Assert.Contains("sound bgm_ingame\n", Play.Do("click StartGame"));
		Assert.True(Play.Find<Game>().bStart);

		// Reloading level 1 skips the tutorial and starts within 0.2 s, so the first start is
		// remembered.
		Application.LoadLevel(1);
		Assert.DoesNotContain("tutorial", Play.Do("wait 0.2", "screen"));
		Assert.True(Play.Find<Game>().bStart);
	}
}
