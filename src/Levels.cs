/*
 * Builds every level in code. Main passes Build to Player.Run, and Build takes a level index,
 * creates the shared Define and Game4Data objects when needed, then runs that level's builder.
 * Each builder makes GameObjects through the small helpers at the bottom (Go, Panel, Label,
 * Sprite, Button, Tween), adds the game's components, fills their fields and binds buttons to
 * their methods. This is the wiring a scene file would otherwise carry. Pieces used by more than
 * one level, such as the shop, upgrade rows, popups, curves and step tables, live in their own
 * helpers.
 */
using UnityEngine;
using System;
using System.Linq;

/// <summary>
/// The start: builds each level in code, with the objects, wiring and settings its scene would
/// hold. 0 title, 1 tap game, 2 bar game, 3 results.
/// </summary>
public static class Levels
{
	/// <summary>
	/// Popups turns each name into an AudioClip of that name for SoundMgr, so clips are asked for
	/// by these strings; View.StartGame, for one, plays "bgm_ingame".
	/// </summary>
	static readonly string[] sounds = { "bgm_ingame", "bgm_gameover", "bgm_fever_start", "bgm_fever_end", "get_coin", "hit_empty",
		"hit_wrong", "hit_ferver", "hit_enemy", "SE_stop", "SE_BAN", "SE_go_heyman", "SE_down1", "SE_down2", "SE_succsess",
		"SE_good", "SE_perfect", "SE_move" };

	/// <summary>
	/// Player.Run gets the command-line arguments and this builder.
	/// </summary>
	static void Main(string[] args)
	{
		Player.Run(args, Build);
	}

	public static void Build(int level)
	{
		// A null Define.self is taken to mean the shared objects don't exist yet, so later builds
		// don't add a second Define or Game4Data.
		if (Define.self == null)
		{
			Define d = Go("define").AddComponent<Define>();
			// Korean, Japanese, English: the same language order as the review and message texts
			// in Popups.
			d.name = new string[] { "바 점프", "バージャンプ", "Bar Jump" };
			d.url = new string[] { Common.storeURL };
			// All three upgrade fields get the same array, 100, 110, ... 200 (Steps gives 11
			// values), so a change to one entry shows in all three.
			d.up1 = d.up2 = d.up3 = Steps(100, 10);
			Go("data").AddComponent<Game4Data>();
		}

		// Any other level number builds nothing beyond the shared objects.
		switch (level)
		{
		case 0: Title(); break;
		case 1: TapGame(); break;
		case 2: BarGame(); break;
		case 3: Result(); break;
		}
	}

	static void Title()
	{
		GameObject ui = Go("title");
		StartView v = ui.AddComponent<StartView>();
		StartScript s = ui.AddComponent<StartScript>();
		s.title = Sprite("title", ui, "");
		s.plusObj = Sprite("plus", ui, "plus").gameObject;
		s.koreanPosition = new Vector3(150, 250);
		s.japanPosition = new Vector3(170, 250);
		s.englishPosition = new Vector3(190, 250);
		v.lbCoin = Label("lbCoin", ui);
		GameObject man = Go("man", ui);
		man.AddComponent<UI2DSprite>();
		man.AddComponent<SwtchSprite>().list = new Sprite[] { Resources.Load<Sprite>("man01"), Resources.Load<Sprite>("man02") };

		// The shop shares the title's coin label: Shop puts it in shop.coin next to the shop's own
		// label, so both can be updated.
		ShopView shop = Shop(ui, v.lbCoin);
		v.shop = shop.GetComponent<UIPanel>();
		v.buyShop = shop.plBuy;
		v.social = Panel("social", ui).AddComponent<SocialView>();
		SocialPopup popup = v.social.gameObject.AddComponent<SocialPopup>();
		popup.leaderboardButton = Button("LeaderBoard", v.social.gameObject, v.LeaderBoard);
		// Each popup sprite sits on the same GameObject as its button.
		popup.leaderboard = popup.leaderboardButton.gameObject.AddComponent<UISprite>();
		popup.achivementButton = Button("Archivement", v.social.gameObject, v.Archivement);
		popup.achivement = popup.achivementButton.gameObject.AddComponent<UISprite>();
		Button("HideSocial", v.social.gameObject, v.HideSocial);

		Button("StartGame", ui, v.StartGame);
		Button("ShowShop", ui, v.ShowShop);
		Button("ShowSocial", ui, v.ShowSocial);
		Button("OpenNanu", ui, v.OpenNanu);
		Button("Review", ui, v.Review);
		Button("HeyManGames", ui, v.HeyManGames);
		Button("Advertise", ui, v.Advertise);
		Button("ShowOffer", ui, v.ShowOffer);
		Button("HideLogo", ui, v.HideLogo);
		// Only the title and results get the review prompt.
		Popups(ui, true);
	}

	static void Result()
	{
		GameObject ui = Go("result");
		// Every level except the title gets a CustomGooglePlay with the same Tower table.
		ui.AddComponent<CustomGooglePlay>().tower = Tower();
		ResultView v = ui.AddComponent<ResultView>();
		v.lbCoin = Label("lbCoin", ui);
		v.result = Panel("resultPanel", ui).AddComponent<SetResult>();
		v.result.lbScore = Label("lbScore", v.result.gameObject);
		v.result.lbBest = Label("lbBest", v.result.gameObject);
		// Panels that start hidden are shown later by their views.
		v.clear = Panel("clear", ui, false).GetComponent<UIPanel>();
		v.btnRestart = Button("StartGame", ui, v.StartGame);
		v.social = Panel("social", ui).AddComponent<SocialView>();
		// Here the close button calls SocialView.Hide directly, while the title routes it through
		// StartView.
		Button("HideSocial", v.social.gameObject, v.social.Hide);

		ShopView shop = Shop(ui, v.lbCoin);
		// Panel makes the shop visible, so it is hidden here at once, unlike on the title, and
		// opened through ShopView.Show.
		shop.gameObject.SetActive(false);
		v.shop = shop.GetComponent<UIPanel>();
		v.buyShop = shop.plBuy;
		Button("ShowShop", ui, shop.Show);
		Button("ShowSocial", ui, v.ShowSocial);
		Button("OpenNanu", ui, v.OpenNanu);
		Button("HeyManGames", ui, v.HeyManGames);
		Button("ShowOffers", ui, v.ShowOffers);
		Popups(ui, true);
	}

	static void TapGame()
	{
		GameObject ui = Go("game");
		Game g = ui.AddComponent<Game>();
		// Difficulty rows with rising floors (50, 150, int.MaxValue), the last one open-ended;
		// dmgData below uses the same bounds for its score field.
		g.data.Add(new BlockRate { big = 10, mid = 20, small = 40, man = 20, floor = 50 });
		g.data.Add(new BlockRate { big = 20, mid = 25, small = 25, man = 25, floor = 150 });
		g.data.Add(new BlockRate { big = 25, mid = 25, small = 20, man = 29, floor = int.MaxValue });
		g.dmgData.Add(new DamageData { score = 50, damage = 1f });
		g.dmgData.Add(new DamageData { score = 150, damage = 1.5f });
		g.dmgData.Add(new DamageData { score = int.MaxValue, damage = 2f });
		ui.AddComponent<CustomGooglePlay>().tower = Tower();

		GameObject view = Go("view", ui);
		View v = view.AddComponent<View>();
		v.lbScore = Label("lbScore", view);
		v.lbCombo = Label("lbCombo", view);
		v.lbTime = Label("lbTime", view);
		v.tsTime = Tween<TweenScale>(v.lbTime.gameObject, 0.2f);
		v.tsTime.from = new Vector3(1.2f, 1.2f, 1f);
		v.tsTime.to = Vector3.one;
		v.lbCoin = Label("lbCoin", view);
		// One UIBlock row per Common.max, spaced 100 apart from y = -300, so row 0 is lowest and
		// row 3 sits at 0. View.UpdateBlocks fills row i from game.list[i], so that list needs at
		// least this many entries.
		v.blocks = new UIBlock[Common.max];
		for (int i = 0; i < v.blocks.Length; i++)
		{
			UIBlock b = v.blocks[i] = Go("row" + i, view, 0, -300 + 100 * i).AddComponent<UIBlock>();
			b.left = Sprite("left", b.gameObject, "", -150);
			b.right = Sprite("right", b.gameObject, "", 150);
			b.coin = Sprite("coin", b.gameObject, "coin");
		}
		// The man starts at his left idle spot (-100, -400); the dead spot is 50 lower and the hit
		// spot 40 right and 20 up.
		v.man = Sprite("man", view, "ready_ani", -100, -400).gameObject.AddComponent<HeyMan>();
		v.man.gameObject.AddComponent<UISpriteAnimation>();
		v.man.IdleLeft = new Vector3(-100, -400);
		v.man.dieLeft = new Vector3(-100, -450);
		v.man.hitLeft = new Vector3(-60, -380);
		v.logo = Sprite("logo", view, "gameover", 0, 200, false).gameObject;
		v.fever = Sprite("fever", view, "fever", 0, 400, false).gameObject;
		v.angry = Sprite("angry", view, "people_angry", 0, -200, false).gameObject;
		// Only the magnitude of x = 150 matters: View.ShowNewBlock takes its absolute value and
		// negates it for the left side.
		v.hit = Sprite("hit", view, "hit_effect", 150, -300, false).gameObject;

		v.tutorial = Panel("tutorial", view, false).GetComponent<UIPanel>();
		// Starts View.StartGame as a coroutine by name; it hides the tutorial and sets
		// game.bStart.
		Button("StartGame", v.tutorial.gameObject, () => v.StartCoroutine("StartGame"));
		v.result = Panel("resultPanel", view).GetComponent<UIPanel>();
		v.retry = Panel("retry", view, false).GetComponent<UIPanel>();
		// View.ShowRetry enables this button only when the saved coins reach Common.useCoin.
		v.btnCoin = Button("FreeContinue", v.retry.gameObject, g.FreeContinue);
		Button("ShowVideo", v.retry.gameObject, g.ShowVideo);
		Button("ShowResult", v.retry.gameObject, g.ShowResult);
		Button("ShowOffers", v.retry.gameObject, g.ShowOffers);

		v.resume = Panel("resume", view, false).GetComponent<UIPanel>();
		ResumeButton r = v.resume.gameObject.AddComponent<ResumeButton>();
		v.resume.gameObject.AddComponent<BoxCollider2D>();
		r.popup = v.resume.gameObject;
		// Left and Right sit under the view, not the popup, so they stay reachable while the
		// resume popup is hidden.
		r.leftButton = Button("Left", view, g.Left);
		r.rightButton = Button("Right", view, g.Right);
		r.leftButtonObj = r.leftButton.gameObject;
		r.rightButtonObj = r.rightButton.gameObject;
		r.leftButtonSprite = Sprite("leftSprite", view, "btn_left", -200, -500, false).gameObject;
		r.rightButtonSprite = Sprite("rightSprite", view, "btn_right", 200, -500, false).gameObject;
		// Each lambda calls Game first and then the ResumeButton's popup handling.
		Button("Pause", view, () => { g.Pause(); r.ShowPausePopup(); });
		Button("Resume", r.popup, () => { g.Resume(); r.ClosePopupAndResume(); });

		ParabolaMgr stars = Go("stars", ui).AddComponent<ParabolaMgr>();
		stars.tf = stars.transform;
		// These bounds match the block rows' sides at x = ±150.
		stars.left = -150;
		stars.right = 150;
		UISprite star = Sprite("star", ui, "star1", 0, 0, false);
		stars.pStar = star.gameObject.AddComponent<Parabola>();
		stars.pStar.sprite = star;
		stars.pStar.g = 2000f;
		// The game levels get the message popup and sound without the review prompt.
		Popups(ui);
	}

	static void BarGame()
	{
		GameObject ui = Go("game");
		ui.AddComponent<CustomGooglePlay>().tower = Tower();
		Game4 g = ui.AddComponent<Game4>();
		// 1.0, 1.1, ... 2.0, as float sums, so values such as 1.3 are not exact.
		g.addCoins = Steps(1f, 0.1f);
		SocialPostString post = ui.AddComponent<SocialPostString>();
		post.twitterFileName = "twitter";
		post.facebookFileName = "facebook";
		// SocialPostString has to be added first, because Unity runs SocialMgr.Awake during
		// AddComponent and Awake fetches it with GetComponent.
		ui.AddComponent<SocialMgr>();
		Follow f = Go("camera", ui).AddComponent<Follow>();
		f.yMinMax = new Vector2(0, 600);
		f.shake = 10;

		GameObject view = Go("view", ui);
		// Setting g.view here is how SocialMgr.AddCoin later reaches this view through
		// Game4.self.view.
		View4 v = g.view = view.AddComponent<View4>();
		v.speed = Steps(1f, 0.1f);
		v.perfectZone = Steps(1f, 0.1f);
		// Six curves, each rising from 0 to 1 through m at the halfway point: with 0.3 the first
		// half covers less than half the way, with 0.7 more.
		v.curve = new float[] { 0.5f, 0.3f, 0.7f, 0.2f, 0.8f, 0.9f }.Select(m => Curve(m)).ToArray();
		v.tpBG = Tween<TweenPosition>(Go("bg", view), 0.5f);
		v.tpBG.delay = 0.3f;
		// The bg slides 700 left after a 0.3 s delay, which brings "to" (x 700) to where "from" (x
		// 0) was, while "from" darkens toward near black.
		v.tpBG.to = new Vector3(-700, 0);
		v.from = Sprite2D("from", v.tpBG.gameObject, 0);
		TweenColor tc = Tween<TweenColor>(v.from.gameObject, 0.5f);
		tc.from = Color.white;
		tc.to = new Color(0.07f, 0.07f, 0.07f);
		v.to = Sprite2D("to", v.tpBG.gameObject, 700);
		v.lbFrom = Label("lbFrom", view);
		v.lbTo = Label("lbTo", view);
		v.lbStage = Label("lbStage", view);
		UILabel coin = Label("coin", view);
		coin.gameObject.tag = "coin";
		v.tfCoin = Tween<TweenFloat>(coin.gameObject, 0.5f);
		v.lbAddCoin = Label("lbAddCoin", view);
		// The tween below is built disabled, so the +coin label stays still until
		// TweenController.Play restarts it and it rises 50.
		v.lbAddCoin.gameObject.AddComponent<DT.TweenController>();
		Tween<TweenPosition>(v.lbAddCoin.gameObject, 0.5f).to = new Vector3(0, 50);
		v.lbCoinDesc = Label("lbCoinDesc", view);
		v.tsResult = Tween<TweenScale>(Sprite("result", view, "", 0, 200).gameObject, 0.3f);
		v.tsResult.from = Vector3.zero;
		v.tsResult.to = Vector3.one;
		v.uiEffect = Sprite("uiEffect", view, "effect", 0, 0, false).gameObject;
		v.clearParticle = Go("clearParticle", view);
		v.btnSkip = Button("Skip", view, g.Skip);
		UIButton pause = Button("pause", view, v.Pause, 300, 550);
		// The pause button at (300, 550) gets a 100 by 100 BoxCollider, kept in bcPause.
		v.bcPause = pause.gameObject.AddComponent<BoxCollider>();
		v.bcPause.size = new Vector3(100, 100);

		GameObject control = Go("control", view);
		v.control = control.AddComponent<UIPanel>();
		v.bgBar = Sprite("bgBar", control, "bar_bg");
		v.bar = Sprite("bar", control, "bar");
		// The bar sweeps from x -300 to 300 and back, one second each way, but only after Play:
		// Tween leaves it disabled.
		TweenPosition sweep = Tween<TweenPosition>(v.bar.gameObject, 1f);
		sweep.style = UITweener.Style.PingPong;
		sweep.from = new Vector3(-300, 0);
		sweep.to = new Vector3(300, 0);
		// A 10-wide perfect zone inside an 80-wide good zone; v.good and v.sucess are the same
		// sprite.
		v.perfect = Sprite("perfect", control, "perfect_zone");
		v.perfect.SetDimensions(10, 40);
		v.good = v.sucess = Sprite("good", control, "good_zone");
		v.good.SetDimensions(80, 40);
		v.tsPerfect = Grow(v.perfect, null);
		// Only the good zone's grow has a callback, so View4.ShowControl runs once per finished
		// grow and the perfect zone's grow does nothing when it ends.
		v.tsGood = Grow(v.good, v.ShowControl);
		v.tap = Sprite("tap", control, "tap", 0, -100).gameObject;

		v.tutorial = Panel("tutorial", view, false).GetComponent<UIPanel>();
		Button("StartGame", v.tutorial.gameObject, g.StartGame);
		// Unlike clear, the pause, continue and best panels are built visible.
		v.pause = Panel("pausePanel", view).GetComponent<UIPanel>();
		Button("Resume", v.pause.gameObject, v.Resume);
		v._continue = Panel("continue", view).GetComponent<UIPanel>();
		Button("Continue", v._continue.gameObject, v.Continue);
		v.clear = Panel("clear", view, false).GetComponent<UIPanel>();
		Button("ClearOK", v.clear.gameObject, g.GoResult);
		v.best = Panel("best", view).AddComponent<SetResult>();
		v.best.lbScore = Label("lbScore", v.best.gameObject);
		v.best.lbBest = Label("lbBest", v.best.gameObject);
		Button("BestOK", v.best.gameObject, g.GoResult);

		// Made with Go plus a UIPanel rather than Panel, so this object is never switched off
		// here.
		GameObject retry = Go("retry", view);
		v.retry = retry.AddComponent<UIPanel>();
		v.btnVideo = Button("VideoContinue", retry, v.VideoContinue);
		v.btnCoin = Button("CoinContinue", retry, v.CoinContinue);
		Button("GoResult", retry, g.GoResult);
		Button("PostTwitter", retry, v.PostTwitter);
		Button("PostTwitterWithCoin", retry, v.PostTwitterWithCoin);
		Button("PostFacebook", retry, v.PostFacebook);
		Button("PostFacebookWithCoin", retry, v.PostFacebookWithCoin);
		v.remain = Go("remain", retry);
		v.lbFreeCount = Label("lbFreeCount", v.remain);
		v.lbRFrom = Label("lbRFrom", retry);
		v.lbRTo = Label("lbRTo", retry);
		v.lbDesc = Label("lbDesc", retry);
		v.lbBest = Label("lbBest", retry);
		v.lbScore = Label("lbScore", retry);
		v.rFrom = Sprite2D("rFrom", retry, -200);
		v.rTo = Sprite2D("rTo", retry, 200);
		v.spDead = Sprite("spDead", retry, "");
		// The game-over sprite starts hidden, with its scale tween built disabled.
		v.spGameOver = Sprite("spGameOver", view, "", 0, 0, false);
		v.tsGameOver = Tween<TweenScale>(v.spGameOver.gameObject, 0.5f);

		GameObject man = Go("man", ui);
		HeyMan4 m = g.man = man.AddComponent<HeyMan4>();
		// The man gets a one-second position tween and an Animation with three empty half-second
		// clips named down, success and fail.
		Tween<TweenPosition>(man, 1f);
		Animation clips = man.AddComponent<Animation>();
		foreach (string clip in new string[] { "down", "success", "fail" })
		{
			clips.AddClip(new AnimationClip { length = 0.5f }, clip);
		}
		m.ani = Sprite("ani", man, "idle").gameObject.AddComponent<UISpriteAnimation>();
		m.effect = Sprite("effect", man, "fire", 0, -60, false).gameObject;
		m.f = f;
		// The camera follows the man's transform.
		f.target = man.transform;
		// Idle stays at zero over 0.1 s, jump rises to y 600 over 1 s and down targets the same
		// 600 over 0.1 s, all on Curve(0.5).
		m.idle = State("idle", Vector3.zero, 0.1f);
		m.jump = State("jump", new Vector3(0, 600), 1f);
		m.down = State("down", new Vector3(0, 600), 0.1f);
		m.jumpEffect = Go("jumpEffect", man).AddComponent<JumpEffect>();
		GameObject ring = Sprite("ring", m.jumpEffect.gameObject, "jump_ring").gameObject;
		// The ring grows to twice its size and fades from alpha 1 over 0.4 s.
		Tween<TweenScale>(ring, 0.4f).to = new Vector3(2, 2, 1);
		Tween<TweenAlpha>(ring, 0.4f).from = 1f;
		Popups(ui);
	}

	/// <summary>
	/// Builds a shop panel with three upgrade rows at y 200, 50 and -100 and a hidden buy dialog.
	/// shop.items is indexed here, not created, so ShopView must already hold three slots.
	/// </summary>
	static ShopView Shop(GameObject parent, UILabel lbCoin)
	{
		GameObject go = Panel("shop", parent);
		ShopView shop = go.AddComponent<ShopView>();
		shop.uis = new UIUpgradeItem[3];
		Action[] buys = { shop.BuyItem0, shop.BuyItem1, shop.BuyItem2 };
		for (int i = 0; i < 3; i++)
		{
			// Each item's costs run 100, 200, ... 1100.
			shop.items[i] = new ItemCost { cost = Steps(100, 100) };
			shop.uis[i] = Item("item" + i, go, 200 - 150 * i);
			shop.uis[i].GetComponent<UISprite>().spriteName = "upgrade_item" + i;
			shop.uis[i].btnBuy = Button("BuyItem" + i, shop.uis[i].gameObject, buys[i]);
		}
		shop.coin = new UILabel[] { Label("coin", go), lbCoin };
		Button("Back", go, shop.Back);
		Button("ShopOffer", go, shop.ShowOffer);
		GameObject buy = Panel("buy", go, false);
		shop.plBuy = buy.GetComponent<UIPanel>();
		shop.buyItem = Item("buyItem", buy, 0);
		// The one Buy button, placed under the buy panel, is both btnOK and the dialog item's
		// btnBuy.
		shop.btnOK = shop.buyItem.btnBuy = Button("Buy", buy, shop.Buy);
		Button("Cancel", buy, shop.Cancel);
		return shop;
	}

	static UIUpgradeItem Item(string name, GameObject parent, float y)
	{
		GameObject go = Go(name, parent, 0, y);
		go.AddComponent<UISprite>();
		UIUpgradeItem item = go.AddComponent<UIUpgradeItem>();
		item.spName = Sprite("spName", go, "");
		// Ten pips at x 0, 20, ... 180.
		item.count = Enumerable.Range(0, 10).Select(i => Sprite("pip" + i, go, "pip", 20 * i).gameObject).ToArray();
		// Each pair holds the current value and the next level's value.
		item.lbLV = new UILabel[] { Label("lv", go), Label("nextLv", go) };
		item.lbDesc = new UILabel[] { Label("value", go), Label("nextValue", go) };
		item.lbCost = Label("cost", go);
		return item;
	}

	// What the levels share: the review prompt (title and results), the message popup and the sound.
	static void Popups(GameObject parent, bool review = false)
	{
		if (review)
		{
			Review r = Go("review", parent).AddComponent<Review>();
			r.desc = new string[] { "게임이 재미있나요? 리뷰를 남겨 주세요!", "ゲームは楽しいですか？レビューをお願いします！", "Enjoying the game? Please leave a review!" };
			r.child = Panel("reviewPopup", r.gameObject);
			r.lbDesc = Label("lbDesc", r.child);
			r.btnOK = Button("ReviewOK", r.child, r.OK);
			r.btnCancel = Button("ReviewCancel", r.child, r.Hide);
		}
		Msg msg = Go("msg", parent).AddComponent<Msg>();
		msg.msg = new string[] { "잠시만 기다려 주세요.", "少々お待ちください。", "Please wait a moment." };
		// The message panel starts hidden; Msg shows it.
		msg.pl = Panel("msgPopup", msg.gameObject, false);
		msg.lb = Label("lb", msg.pl);
		Button("MsgClose", msg.pl, msg.Hide);
		SoundMgr sound = Go("sound", parent).AddComponent<SoundMgr>();
		sound.bgm = sound.gameObject.AddComponent<AudioSource>();
		sound.effect = sound.gameObject.AddComponent<AudioSource>();
		// Each clip has only a name and no sound data.
		sound.clips = sounds.Select(n => new AudioClip { name = n }).ToArray();
	}

	static GameObject Go(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		// A null parent leaves the object at the root; x and y are local to the parent.
		go.transform.parent = parent?.transform;
		go.transform.localPosition = new Vector3(x, y);
		return go;
	}

	static GameObject Panel(string name, GameObject parent, bool show = true)
	{
		GameObject go = Go(name, parent);
		go.AddComponent<UIPanel>();
		// Hidden panels are switched off right after creation.
		go.SetActive(show);
		return go;
	}

	static UILabel Label(string name, GameObject parent)
	{
		return Go(name, parent).AddComponent<UILabel>();
	}

	static UISprite Sprite(string name, GameObject parent, string sprite, float x = 0, float y = 0, bool show = true)
	{
		UISprite sp = Go(name, parent, x, y).AddComponent<UISprite>();
		sp.spriteName = sprite;
		sp.gameObject.SetActive(show);
		return sp;
	}

	static UI2DSprite Sprite2D(string name, GameObject parent, float x)
	{
		return Go(name, parent, x).AddComponent<UI2DSprite>();
	}

	static UIButton Button(string name, GameObject parent, Action onClick, float x = 0, float y = 0)
	{
		UIButton b = Go(name, parent, x, y).AddComponent<UIButton>();
		b.onClick = onClick;
		return b;
	}

	static T Tween<T>(GameObject go, float duration) where T : UITweener, new()
	{
		// The tween is left disabled, so it waits for Play.
		T t = go.AddComponent<T>();
		t.duration = duration;
		t.enabled = false;
		return t;
	}

	// The zones grow in when the control panel first shows; the good zone's tween then hands the
	// first stage of a fresh game its control.
	static TweenScale Grow(UISprite zone, Action onFinished)
	{
		// Added directly, not through Tween, so the grow stays enabled and runs as soon as its
		// object is active. Scaling only x from 0 keeps the height.
		TweenScale t = zone.gameObject.AddComponent<TweenScale>();
		t.from = new Vector3(0, 1, 1);
		t.to = Vector3.one;
		t.duration = 0.5f;
		t.onFinished = onFinished;
		return t;
	}

	static StateData State(string sprite, Vector3 to, float time)
	{
		return new StateData { sprite = sprite, to = to, time = time, curve = Curve(0.5f) };
	}

	static AnimationCurve Curve(float middle)
	{
		// Three keys: 0 at 0, middle at 0.5, 1 at 1.
		return new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, middle), new Keyframe(1, 1));
	}

	static int[] Tower()
	{
		// The same thresholds for every level: 10, 20, 30, 40, 49.
		return new int[] { 10, 20, 30, 40, 49 };
	}

	static int[] Steps(int from, int step)
	{
		// Eleven values from "from" to from + 10 × step, e.g. Steps(100, 10) gives 100 to 200.
		return Enumerable.Range(0, 11).Select(i => from + step * i).ToArray();
	}

	static float[] Steps(float from, float step)
	{
		return Enumerable.Range(0, 11).Select(i => from + step * i).ToArray();
	}
}
