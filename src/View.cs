using UnityEngine;
using System.Collections;

/// <summary>
/// Screen for the tap game: score, combo, time, coins, the block rows, the man and the game's
/// panels.
/// </summary>
public class View : MonoBehaviour
{
	public UILabel lbScore;
	public UILabel lbCombo;
	public UILabel lbTime;
	public UILabel lbCoin;
	public UIBlock[] blocks;
	public HeyMan man;

	public UIPanel tutorial;
	public UIPanel result;
	public UIPanel resume;
	public UIPanel retry;
	public UIButton btnCoin;

	public GameObject logo;
	public GameObject fever;
	public GameObject angry;
	public GameObject hit;
	public TweenScale tsTime;

	Game game;
	bool bFever;

	void Awake()
	{
		game = FindObjectOfType<Game>();
	}

	public void UpdateScore()
	{
		lbScore.text = game.score.ToString();
	}

	public void UpdateCombo()
	{
		lbCombo.text = game.combo.ToString();
	}

	public void ApplyTime()
	{
		lbTime.text = ((int)game.time).ToString();
	}

	public void ApplyCoin(int coin)
	{
		lbCoin.text = coin.ToString("N0");
	}

	public void UpdateBlocks()
	{
		// One row per entry of Game.list, front row first.
		for(int i=0; i<blocks.Length; i++)
			blocks[i].Init(game.list[i]);
	}

	public void ShowPlayerPosition(bool left)
	{
		man.Move(bFever, left);
		// The hit pose goes back to idle shortly after; AfterHit ignores it once dead or in fever.
		man.CancelInvoke("AfterHit");
		man.Invoke("AfterHit", 0.2f);
	}

	public void ShowFever(bool show)
	{
		bFever = show;
		fever.SetActive(show);
		if(show)
			man.Fever();
		else
			man.Idle();
	}

	public void ShowNewBlock(bool left)
	{
		// The hit effect sits on the side just cleared: negative x on the left.
		Vector3 pos = hit.transform.localPosition;
		pos.x = Mathf.Abs(pos.x);
		if(left) pos.x *= -1;
		hit.transform.localPosition = pos;
		hit.SetActive(true);
		CancelInvoke("HideHit");
		Invoke("HideHit", 0.1f);
	}

	void HideHit()
	{
		hit.SetActive(false);
	}

	public void HitTime()
	{
		tsTime.tweenFactor = 0f;
		tsTime.Play();
	}

	public void GameOverLogo(bool show)
	{
		logo.SetActive(show);
	}

	public void ShowPeopleAngry()
	{
		angry.SetActive(true);
	}

	public void ShowTutorial(bool show)
	{
		tutorial.gameObject.SetActive(show);
	}

	public void ShowResult(bool show)
	{
		result.gameObject.SetActive(show);
	}

	public void ShowResume(bool show)
	{
		resume.gameObject.SetActive(show);
	}

	public void ShowRetry()
	{
		// Game.FreeContinue does not check the balance, so the coin button is enabled only here.
		bool able = game.save.coin >= Common.useCoin;
		btnCoin.enabled = able;
		btnCoin.SetState(able ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled, true);
		retry.gameObject.SetActive(true);
	}

	public void ShowPlay()
	{
		retry.gameObject.SetActive(false);
		game.Continue();
	}

	/// <summary>
	/// Also clears what a game over left on screen, since Continue and GameReset both start here.
	/// </summary>
	public IEnumerator StartGame()
	{
		tutorial.gameObject.SetActive(false);
		GameOverLogo(false);
		angry.SetActive(false);
		ShowFever(false);
		SoundMgr.self.PlayBGM("bgm_ingame", true);
		game.bStart = true;
		yield break;
	}
}
