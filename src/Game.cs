/*
 * Runs one play session: a queue of rows whose front row the player taps on the left or right, a
 * countdown timer, combo and fever tracking, and coin pickup. Taps go through InputProcess, which
 * ends the game on a MAN side. Once a side's hit count runs out, it calls Tap to score, add time
 * and replace the front row via AddBlock. While running, LateUpdate drains the timer and expires
 * combos and fever.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class Game : MonoBehaviour
{	
	public List<BlockRate> data = new List<BlockRate>();
	public List<DamageData> dmgData = new List<DamageData>();
	public List<Block> list = new List<Block>();
	
	public int blockIndex = 0;
	public int dmgIndex = 0;	
	public int score = 0;
	public int bestCombo = 0;
	public int combo = 0;
	public int fever = 0;
	public float time = 0.0f;
	[HideInInspector]
	public SaveData save = new SaveData();
	
	public float feverTime = 0.0f;
	
	/// <summary>
	/// True after a continue, so the next game over goes straight to results instead of offering a
	/// retry.
	/// </summary>
	bool bRetry = false;
	bool bFever = false;
	public bool bStart = false;
	bool bCombo = false;
	float comboRTime = 0.0f;
	
	private View view;
	private ParabolaMgr star;
	private CustomGooglePlay gp;
	
	private int remainFever = 0;
	
	int SCORE {
		get {
			return score;
		}
		set {
			score = value;
			view.UpdateScore();
		}
	}
	
	float TIME {
		get {
			return time;
		}
		// Clamps to 0 and to a cap of maxTime plus lv[0] seconds; for example, lv[0] = 3 caps at
		// 63.
		set {
			time = value;
			if(time < 0)
				time = 0;
			time = Mathf.Min(time, Common.maxTime + save.lv[0] * Common.addTime);
			view.ApplyTime();
		}
	}
	
	void Awake() {
		view = FindObjectOfType<View>();
		star = FindObjectOfType<ParabolaMgr>();
		gp = FindObjectOfType<CustomGooglePlay>();
		LoadSaveData();
	}
	
	void Start() {
			Reset();

			if(save.tutorial == 0) {
				save.TUTORIAL = 1;
				view.ShowTutorial(true);
			}
			else
				Invoke("StartGame", 0.1f);
	}
	
	/// <summary>
	/// Full restart: score and the continue flag are cleared here, unlike Continue, which keeps the
	/// score.
	/// </summary>
	void Reset() {
		SCORE = 0;
		bRetry = false;
		
		Clear();
	}
	
	void Clear() {
		// Reloads persisted data, replacing any unsaved in-memory save fields such as coins.
		LoadSaveData();
		
		bCombo = false;
		comboRTime = 0;
		combo = 0;
		bestCombo = 0;
		view.UpdateCombo();	
		bFever = false;
		fever = 0;
		feverTime = 0;
		blockIndex = 0;
		dmgIndex = 0;
		remainFever = 0;
		TIME = Common.time;
		InitBlock();
		view.UpdateBlocks();	
		view.ShowResult(false);


	}
	
	public void Continue() {
		bRetry = true;
		Clear();
		StartGame();
	}
	
	public void ShowVideo() {
		SaveGameData();
		view.Invoke("ShowPlay", 3);
	}
	
	public void FreeContinue() {
		save.coin -= Common.useCoin;
		SaveGameData();
		view.ShowPlay();
	}
	
	public void GameReset() {
		Reset();		
		StartGame();
	}
	
	void InitBlock() {
		list.Clear();
		// The front row is a bare Block without Init, so its sides keep the enum default and its
		// coin is 0.
		list.Add(new Block());

		for(int i=1; i<Common.max; i++)
			list.Add(AddBlock());
	}
	
	Block AddBlock() {
		// Advances at most one tier per call, once the score exceeds the current tier's floor.
		if(score > data[blockIndex].floor)
			blockIndex++;

		Block b = new Block();
		BlockRate br = data[blockIndex];

		b.left = GetElement(br);
		b.right = GetElement(br);
		
		// Both sides MAN would leave no safe tap, so one random side is rerolled until it is not
		// MAN.
		if(b.left == BLOCK.MAN && b.right == BLOCK.MAN) {
			BLOCK temp = BLOCK.MAN;
			while(temp == BLOCK.MAN)
				temp = GetElement(br);
			
			if(UnityEngine.Random.Range(0, 2) == 0)
				b.left = temp;
			else
				b.right = temp;
		}		
				
		// A MAN is also removed when the previous row has a MAN on the opposite side.
		if(b.left == BLOCK.MAN) {
			Block last = list[list.Count-1];
			if(b.left == last.right) {
				print(b.left + " : " + b.right);
				b.left = BLOCK.NONE;
			}
		}
		
		if(b.right == BLOCK.MAN) {
			Block last = list[list.Count-1];
			if(b.right == last.left)
				b.right = BLOCK.NONE;
		}

		b.Init();
		return b;
	}
	
	BLOCK GetElement(BlockRate br) {
		BLOCK b;
		// Value is 1 to 99 and cumulative bounds pick the element. For example, big 20, mid 30,
		// small 20, man 10 gives BIG for 1-19, MID for 20-49, SMALL for 50-69, MAN for 70-79 and
		// NONE for 80-99.
		int value = UnityEngine.Random.Range(1, 100);
		
		if(bFever)
			b = BLOCK.FEVER;
		else if(value < br.big)
			b = BLOCK.BIG;
		else if(value < br.big + br.mid)
			b = BLOCK.MID;
		else if(value < br.big + br.mid + br.small)
			b = BLOCK.SMALL;
		else if(value < (br.big + br.mid + br.small + br.man) && remainFever <= 0)
			b = BLOCK.MAN;
		else
			b = BLOCK.NONE;
		
		if(remainFever > 0)
			remainFever--;
		
		return b;
	}
	
	public void Left() {
		InputProcess(true);
	}
	
	public void Right() {
		InputProcess(false);
	}
	
	void InputProcess(bool left) {
		if(!bStart)
			return;
		
		Block bFirst = list[0];
		BLOCK b = bFirst.left;
		if(!left)
			b = bFirst.right;

		view.ShowPlayerPosition(left);
		PlaySound(b);
		CoinProcess(bFirst, left);

		// Stars play for any hit side except NONE or MAN, and for every tap during fever.
		if(b != BLOCK.NONE && b != BLOCK.MAN || bFever) 
			star.StartCoroutine("PlayStars", left);

		if(IsGameOver(bFirst, left))
			return;

		int remain = 0;
		
		if(left) {
			bFirst.remainLeft--;
			remain = (int)bFirst.remainLeft;
		}
		else {
			bFirst.remainRight--;
			remain = (int)bFirst.remainRight;
		}
		
		// The row clears when the side's count reaches 0, or on the first tap during fever.
		if(remain <= 0 || bFever) {	
			
			int random = bFirst.rLeft;
			if(!left)
				random = bFirst.rRight;
			
			Tap(b, left, random);
			view.ShowNewBlock(left);
			view.HitTime();
			// After Tap shifts the queue, the new front row is checked for a coin on the same
			// side.
			bFirst = list[0];
			CoinProcess(bFirst, left);
		}
	}
	
	bool IsGameOver(Block b, bool left) {
		if(b.left == BLOCK.MAN && left) {
			StartCoroutine("GameOver");
			return true;			
		}
		else if(b.right == BLOCK.MAN && !left) {
			StartCoroutine("GameOver");
			return true;	
		}
		
		return false;
	}
	
	void CoinProcess(Block b, bool left) {
		// Coin slot 1 means a coin on the left and 2 a coin on the right; other rolls from 0 to 7
		// mean none.
		if(b.coin == 1 && left) {
			save.coin++;
			b.coin = 0;
			view.UpdateBlocks();
			
			SoundMgr.self.Play("get_coin");
		}
		else if (b.coin == 2 && !left) {
			save.coin++;
			b.coin = 0;
			view.UpdateBlocks();
			
			SoundMgr.self.Play("get_coin");
		}
		
		view.ApplyCoin(save.coin);
	}
	
	void PlaySound(BLOCK b) {
		switch(b) {
		case BLOCK.NONE:
			SoundMgr.self.Play("hit_empty");
			break;
		case BLOCK.MAN:
			SoundMgr.self.Play("hit_wrong");
			break;
		case BLOCK.FEVER:
			SoundMgr.self.Play("hit_ferver");
			break;
		default:
			SoundMgr.self.Play("hit_enemy");
			break;
		}
	}
	
	void StartGame() {
		view.StartCoroutine("StartGame");
	}
	
	void Tap(BLOCK b, bool left, int rnd) {
		SCORE++;
		bCombo = true;
		comboRTime = 0;
		combo++;
		Fever();
		view.UpdateCombo();
		
		switch(b) {
		case BLOCK.BIG :
			TIME += 5;
			star.PlayEnemy(left, "villain03_hit");
			break;
		case BLOCK.MID :
			TIME += 3;
			star.PlayEnemy(left, "villain02_hit");
			break;
		case BLOCK.SMALL :
			TIME += 1;
			star.PlayEnemy(left, "villain01_hit");
			break;
		case BLOCK.FEVER:
			star.PlayEnemy(left, "villain0" + rnd.ToString() + "_hit");
			TIME += 1;
			break;
		case BLOCK.NONE:
			TIME += 0.5f;
			break;
		}
		
		list.RemoveAt(0);
		list.Add(AddBlock());
		view.UpdateBlocks();
	}
	
	void Fever() {
		if(bFever)
			return;
		
		fever++;
		// For example, lv[2] = 5 starts fever at 45 consecutive taps; duration is 3 s plus 0.1 s
		// per lv[1] level.
		if(fever >= Common.MAXHEY - save.lv[2]) {
			view.ShowFever(true);
			SoundMgr.self.Play("bgm_fever_start");
			bFever = true;
			feverTime = Common.feverTime + save.lv[1] * Common.addFeverTime;
			// Rebuilds the whole queue so all upcoming rows become FEVER.
			InitBlock();
		}	
	}
	
	IEnumerator GameOver() {
		// Clearing bStart first stops input and the timer drain, so this coroutine is not started
		// again on following frames.
		bStart = false;
		view.GameOverLogo(true);
		SoundMgr.self.PlayBGM("bgm_gameover", false);
		
		view.man.Hit();
		yield return new WaitForSeconds(0.4f);
		view.ShowPeopleAngry();
		view.man.Dead();
		yield return new WaitForSeconds(2f);
		
		SaveGameData();
		if(!bRetry)
			view.ShowRetry();
		else
			ShowResult();
	}
	
	public void ShowResult() {
		Time.timeScale = 1;
		SaveGameData();
		Application.LoadLevel(3);
	}
	
	void LoadSaveData() {
		save.Load();
		view.ApplyCoin(save.coin);
	}
	
	public void SaveGameData() {
		save.Save();
	}
	
	void LateUpdate() {
		if (Input.GetKeyDown(KeyCode.LeftArrow))
			Left();
		else if (Input.GetKeyDown(KeyCode.RightArrow))
			Right();
			
		Damaged();
		CheckCombo();
		FeverTime();
	}
	
	void Damaged() {
		if(!bStart)
			return;
		
		// Moves at most one drain tier per frame when the score passes the current tier's score.
		if(score > dmgData[dmgIndex].score)
			dmgIndex++;
			
		// Writes the field directly, bypassing the TIME clamp; game over starts once it reaches 0.
		time -= Time.deltaTime * dmgData[dmgIndex].damage;
		view.ApplyTime();
		
		if(time > 0)
			return;
		
		StartCoroutine("GameOver");
	}
	
	void CheckCombo() {
		if(!bCombo)
			return;
		
		comboRTime += Time.deltaTime;
		
		// A gap over 0.8 s between taps ends the combo and also resets the fever build-up.
		if(comboRTime > Common.cancelTime) {
			if(combo > bestCombo)
				bestCombo = combo;
				
			bCombo = false;
			comboRTime = 0;
			combo = 0;
			fever = 0;
			view.UpdateCombo();
		}
	}
	
	void FeverTime() {
		if(!bFever)
			return;
		
		feverTime -= Time.deltaTime;
		if(feverTime <= 0) {
			bFever = false;
			fever = 0;
			feverTime = 0;
			SoundMgr.self.Play("bgm_fever_end");
			// Blocks MAN for the next GetElement calls right after fever; with two calls per row,
			// 10 covers about five rows.
			remainFever = Common.remainFever;
			view.ShowFever(false);
		}
	}
	
	void OnApplicationFocus (bool focusStatus) {
		if(!focusStatus && bStart)
			Pause();
	}
	
	public void Pause() {
		Time.timeScale = 0f;
		view.ShowResume(true);
	}

	public void Resume() {
		Time.timeScale = 1.0f;
		view.ShowResume(false);
	}
	
	public void ShowOffers() {
		Msg.self.Show();
		TapjoyPluginAndroid.ShowOffers();
	}
}
