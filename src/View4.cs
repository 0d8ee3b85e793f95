/*
 * Runs the screen for a stage-based round: StartGame slides the background in and out, then shows
 * the control panel with a moving bar whose speed, curve and target zones depend on the stage and
 * saved levels. Stop freezes the bar; ShowResult, ShowRetry, ApplyCoins and the clear methods then
 * show the outcome. Stage data and flags come from Game4.self.
 */
using UnityEngine;
using System.Collections;
using DT;

public class View4 : CommonView {

	/// <summary>
	/// Indexed by save.lv[0]; each entry multiplies the bar tween's duration, so a larger entry
	/// means a longer pass.
	/// </summary>
	public float[] speed;
	/// <summary>
	/// Indexed by save.lv[2]; multiplies the perfect zone's pixel-perfect width in SetSize.
	/// </summary>
	public float[] perfectZone;

	[HideInInspector]
	SaveData save = new SaveData();


	public UIPanel control;
	public UIPanel clear;
	public UISprite bar;
	public UISprite sucess;
	public UISprite perfect;
	public UISprite good;
	public UISprite bgBar;
	public UISprite spResult;
	public UISprite spDead;
	public UIButton btnSkip;
	
	public UILabel lbAddCoin;
	public UILabel lbCoinDesc;
	public UILabel lbStage;
	public UILabel lbFrom;
	public UILabel lbTo;
	public UILabel lbRFrom;
	public UILabel lbRTo;
	public UILabel lbDesc;
	public UILabel lbBest;
	public UILabel lbScore;
	
	public TweenPosition tpBG;
	public TweenPosition tfBar;
	public TweenScale tsResult;
	public TweenScale tsPerfect;
	public TweenScale tsGood;
	public TweenFloat tfCoin;
	
	public GameObject uiEffect;
	public GameObject clearParticle;

	public UI2DSprite from;
	public UI2DSprite to;
	public UI2DSprite rFrom;
	public UI2DSprite rTo;

	public AnimationCurve[] curve;
	public SetResult best;

	public GameObject tap;

	TweenController tcCoin;
	TweenColor tcFrom;
	/// <summary>
	/// Replaces the Inspector values of tfBar and spResult with components from bar and tsResult,
	/// so those objects must carry them.
	/// </summary>
	void Awake()
	{
		tfBar = bar.GetComponent<TweenPosition>();
		spResult = tsResult.GetComponent<UISprite>();
		tcFrom = from.GetComponent<TweenColor>();
		tcCoin = lbAddCoin.GetComponent<TweenController>();
	}

	void Start()
	{
		base.Start();

		Define.self.SetFont(lbFrom);
		Define.self.SetFont(lbTo);
		Define.self.SetFont(lbRFrom);
		Define.self.SetFont(lbRTo);
		Define.self.SetFont(lbDesc);

		// Language 0 gets smaller retry labels: 25 instead of 35.
		if(Define.self.LANG==0){
			lbRFrom.fontSize = 25;
			lbRTo.fontSize = 25;
		}else{
			lbRFrom.fontSize = 35;
			lbRTo.fontSize = 35;
		}

		HidePanels();
	}

	void HidePanels()
	{
		control.gameObject.SetActive(false);
		retry.gameObject.SetActive(false);
		pause.gameObject.SetActive(false);
		_continue.gameObject.SetActive(false);
		tsResult.gameObject.SetActive(false);
		btnSkip.gameObject.SetActive(false);
		best.Hide();
	}

	/// <summary>
	/// Parameter to hides the sprite field of that name. The counter runs from to-add up to to;
	/// e.g. to 150 and add 30 count 120 to 150.
	/// </summary>
	public void ApplyCoins(int to, int add)
	{
		ApplyCoins ();
		tfCoin.from = to - add;
		tfCoin.to = to;
		tfCoin.tweenFactor = 0f;
		tfCoin.Play();
		lbAddCoin.text = "+ " + add.ToString();
		lbCoinDesc.text = "You got "+add.ToString()+" Heycoins.";
		tcCoin.Play();
	}
	
	public void Stop()
	{
		// Disabling the tween freezes the bar in place, and the effect is put at that spot.
		tfBar.enabled = false;

		uiEffect.SetActive(true);
		uiEffect.transform.position = bar.transform.position;
		StartCoroutine("StopBar");
	}

	IEnumerator StopBar()
	{
		yield return new WaitForSeconds(0.5f);
		control.gameObject.SetActive(false);
	}

	public void NewGame()
	{
		HidePanels();
		tutorial.gameObject.SetActive(false);
		StartCoroutine("StartGame");
	}

	public override void Continue()
	{
		retry.gameObject.SetActive(false);
		Game4.self.StartGame();
	}

	/// <summary>
	/// Started by name from NewGame. The background plays forward then back, each leg waiting its
	/// delay, a sound, then its duration; delay 0.2 and duration 0.5 give 1.4 s.
	/// </summary>
	public IEnumerator StartGame()
	{
		clearParticle.gameObject.SetActive(false);
		SetStageLabel();
		SetNewStage();
		tpBG.tweenFactor = 0.0f;
		tpBG.Play(true);
		yield return new WaitForSeconds(tpBG.delay);
		SoundMgr.self.Play("SE_move");
		yield return new WaitForSeconds(tpBG.duration);
		tpBG.PlayReverse();
		yield return new WaitForSeconds(tpBG.delay);
		SoundMgr.self.Play("SE_move");
		yield return new WaitForSeconds(tpBG.duration);
		control.gameObject.SetActive(true);

		SetControlOption();
	}
	
	void SetStageLabel()
	{
		Debug.Log ("stage : " + Game4.self.stage);
		// stage is zero-based, so stage 0 shows as 1.
		lbStage.text = (Game4.self.stage+1)+"";
	}

	/// <summary>
	/// Tier comes from stage+1 in steps of ten. The int Random.Range excludes its top, so stage 12
	/// gets 0.7 to 1 times speed[lv[0]] and curve 1 or 2; past 40 it uses curve 4 or 5.
	/// </summary>
	void SetControlOption()
	{
		save.Load();
		float duration = 0f;
		AnimationCurve c;
		if(Game4.self.stage+1<=10){
			duration = Random.Range(0.8f,1f)*speed[save.lv[0]];
			c = curve[0];
		}else if(Game4.self.stage+1<=20){
			duration = Random.Range(0.7f,1f)*speed[save.lv[0]];
			c = curve[Random.Range(1,3)];
		}else if(Game4.self.stage+1<=30){
			duration = Random.Range(0.7f,0.8f)*speed[save.lv[0]];
			c = curve[Random.Range(1,4)];
		}else if(Game4.self.stage+1<=40){
			duration = Random.Range(0.5f,0.8f)*speed[save.lv[0]];
			c = curve[Random.Range(3,5)];
		}else{
			duration = Random.Range(0.5f,0.7f)*speed[save.lv[0]];
			c = curve[Random.Range(4,6)];
		}
		tfBar.duration = duration;
		tfBar.animationCurve = c;
		tfBar.enabled = true;
		
		// Int overload, so the shared zone centre is -250 to 249 on x.
		float pos = Random.Range(-250,250);
		perfect.transform.localPosition = new Vector3(pos, 0, 0);
		tsGood.transform.localPosition = new Vector3(pos, 0, 0);
		SetSize();

		// On a first-try stage 0 both zones stay at zero x-scale and bStart is not set here.
		if(Game4.self.stage==0 && bRetry==false){
			perfect.transform.localScale = new Vector3(0f, 1f, 1f);
			good.transform.localScale = new Vector3(0f, 1f, 1f);
			SetSize();
		}else{
			perfect.transform.localScale = Vector3.one;
			good.transform.localScale = Vector3.one;			
			Game4.self.bStart = true;
		}
	}
	
	void SetSize()
	{
		// Starting from pixel-perfect size keeps the multiplier from compounding. E.g. width 100
		// and zone 1.5 give perfect 150 and good 220, always 70 wider.
		perfect.MakePixelPerfect();
		good.MakePixelPerfect();
		print( perfectZone[save.lv[2]] );
		perfect.SetDimensions( (int)(perfect.width*perfectZone[save.lv[2]]), perfect.height);
		good.SetDimensions(perfect.width+70, good.height);
		perfect.transform.localScale = new Vector3(0f, 1f, 1f);
		good.transform.localScale = new Vector3(0f, 1f, 1f);
	}

	void SetNewStage()
	{
		// Reads entries stage and stage+1, so data needs stage+2 entries; the next stage shows
		// darkened.
		StageData f = Game4.self.data[Game4.self.stage];
		StageData t = Game4.self.data[Game4.self.stage+1];

		from.sprite2D = f.sprite;
		from.color = Color.white;
		from.MakePixelPerfect();
		to.sprite2D = t.sprite;
		to.color = new Color(0.07f, 0.07f, 0.07f, 1.0f);
		to.MakePixelPerfect();

		lbFrom.text = f.name;
		lbTo.text = t.name;
	}

	public void SetBackGround()
	{
		// Moves the next stage's sprite and name into the from slot, darkened like to.
		StageData t = Game4.self.data[Game4.self.stage+1];
		from.sprite2D = t.sprite;
		from.MakePixelPerfect();
		from.color = new Color(0.07f, 0.07f, 0.07f, 1.0f);
		lbFrom.text = t.name;
	}

	public void ShowControl()
	{
		Game4.self.bStart = true;
		tap.gameObject.SetActive(true);
		bar.gameObject.SetActive(true);
	}

	public void ShowClear()
	{
		clear.gameObject.SetActive(true);
	}

	/// <summary>
	/// Returns false for GOOD and PERFECT, which also replay the from color tween and show the coin
	/// text; any other value returns true.
	/// </summary>
	public bool ShowResult(Game4.RESULT r)
	{
		tsResult.gameObject.SetActive(true);
		
		bool bResult = true;

		switch(r){
		case Game4.RESULT.OVER:
			lbCoinDesc.gameObject.SetActive(false);
			spResult.spriteName = "gameover";
			break;
		case Game4.RESULT.GOOD:
			lbCoinDesc.gameObject.SetActive(true);
			spResult.spriteName = "good";
			tcFrom.tweenFactor = 0f;
			tcFrom.Play();
			bResult = false;
			break;
		case Game4.RESULT.PERFECT:
			lbCoinDesc.gameObject.SetActive(true);
			spResult.spriteName = "perfect";
			tcFrom.tweenFactor = 0f;
			tcFrom.Play();
			bResult = false;
			break;
		}
		spResult.MakePixelPerfect();
		tsResult.tweenFactor = 0.0f;
		tsResult.Play();
		return bResult;
	}

	public void Best()
	{
		best.Show();
	}

	public void ShowClearParticle()
	{
		SetStageLabel();
		clearParticle.gameObject.SetActive(true);
	}

	public override void ShowRetry()
	{
		base.ShowRetry ();
		save.Load ();
		StageData f = Game4.self.data[Game4.self.stage];
		StageData t = Game4.self.data[Game4.self.stage+1];

		lbRFrom.text = f.name;
		lbRTo.text = t.name;
		lbDesc.text = f.desc;

		rFrom.sprite2D = f.sprite;
		rTo.sprite2D = t.sprite;
		rFrom.MakePixelPerfect();
		rTo.MakePixelPerfect();

		// Set after MakePixelPerfect so the retry icons end at 40% of native size.
		rFrom.transform.localScale = new Vector3(0.4f, 0.4f, 1f);
		rTo.transform.localScale = new Vector3(0.4f, 0.4f, 1f);

		// The stage's deadName with the language suffix appended names the dead sprite.
		spDead.spriteName = f.deadName+Define.self.STR_LANG;
		// Saved best and score show plus one, like the stage label.
		lbBest.text = (save.best+1)+"";
		lbScore.text = (save.score+1)+"";
	}
	
	public void PostTwitter()
	{
		SocialMgr.self.PostTwitter();
	}
	
	public void PostTwitterWithCoin()
	{
		SocialMgr.self.PostTwitterAndCoin();
	}
	
	public void PostFacebook()
	{
		SocialMgr.self.PostFacebook();
	}
	
	public void PostFacebookWithCoin()
	{
		SocialMgr.self.PostFacebookAndCoin();
	}

	public bool IsTouchPause(Vector3 p)
	{
		// True when p lies inside bcPause's bounds box.
		if(bcPause.bounds.Contains(p)){
			return true;
		}
		return false;
	}
	
}
