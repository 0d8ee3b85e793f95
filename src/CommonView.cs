/*
 * Base class for the in-game UI view. It keeps every label tagged "coin" showing the saved coin
 * total and pauses the game by setting Time.timeScale. It also runs the retry and continue flow
 * after a failed attempt: Retry opens the retry panel, and ShowRetry spends one free count to
 * decide which continue buttons can be used. CoinContinue and VideoContinue both end in
 * ShowContinue, which sets bRetry so the game logic knows a continue was already used. Subclasses
 * supply Continue.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class CommonView : MonoBehaviour
{
	public UIPanel tutorial;
	public UIPanel pause;
	public UIPanel retry;
	public UIPanel _continue;
	public UIButton btnVideo;
	public UIButton btnCoin;
	public UISprite spGameOver;
	public UILabel lbFreeCount;
	public GameObject remain;
	[HideInInspector] public bool bRetry;
	public BoxCollider bcPause;
	
	List<UILabel> lbCoins = new List<UILabel>();
	public TweenScale tsGameOver;

	/// <summary>
	/// Appends the T components of active objects that carry the tag. Objects without T and
	/// components already in the list are skipped, so a repeated call adds only newly found labels.
	/// </summary>
	private void FindObjectByTag<T>(List<T> list, string tag) where T : Component
	{
		GameObject[] obj = GameObject.FindGameObjectsWithTag(tag);
		foreach (GameObject go in obj)
		{
			T t = go.GetComponent<T>();
			if (t == null)
				continue;

			if (list.Contains(t))
			{
				continue;
			}
			
			list.Add(t);
		}
	}

	// Use this for initialization
	public void Start () 
	{
		FindObjectByTag<UILabel>(lbCoins, "coin");
		ApplyCoins();
	}

	public void ShowTutorial()
	{
		tutorial.gameObject.SetActive(true);
	}

	public void ApplyCoins()
	{
		int coin = Game4.self.save.coin;
		
		foreach (UILabel lb in lbCoins)
		{
			// "N0" adds group separators and no decimals, so 12345 shows as 12,345 in an English
			// culture.
			lb.text = coin.ToString("N0");
		}
	}

	public void ShowGameOver()
	{
		tsGameOver.gameObject.SetActive(true);
		tsGameOver.tweenFactor = 0.0f;
		tsGameOver.Play();
	}

	public void Pause()
	{
		// A time scale of zero freezes time-based updates until Resume sets it back to 1.
		Time.timeScale = 0f;
		pause.gameObject.SetActive(true);
	}

	public void Resume()
	{
		Time.timeScale = 1f;
		pause.gameObject.SetActive(false);
	}

	public void Retry()
	{
		// The panel is turned on first so that the tag search in ShowRetry can find the labels
		// inside it.
		retry.gameObject.SetActive(true);
		ShowRetry();
	}

	public virtual void ShowRetry()
	{
		int free = PlayerPrefs.GetInt("free");
		int coin = PlayerPrefs.GetInt("coin");

		// Each call spends one free count and never goes below 0. With 3 stored, the label shows
		// 2, the video button is disabled and remain is shown.
		free--;
		if (free < 0)
		{
			free = 0;
		}
		
		PlayerPrefs.SetInt("free", free);

		if (free == 0)
		{
			if (btnVideo != null)
			{
				btnVideo.enabled = true;
				btnVideo.SetState(UIButtonColor.State.Normal, true);
				
				if (remain != null)
				{
					remain.SetActive(false);
				}
			}
		}
		else
		{
			if (btnVideo != null)
			{
				btnVideo.enabled = false;
				btnVideo.SetState(UIButtonColor.State.Disabled, true);
				
				if (remain != null)
					remain.SetActive(true);
			}
		}
		
		// The coin button is enabled against Common.useCoin, the price CoinContinue deducts.
		if (coin >= Common.useCoin)
		{
			if (btnCoin != null)
			{
				btnCoin.enabled = true;
				btnCoin.SetState(UIButtonColor.State.Normal, true);
			}
		}
		else
		{
			if (btnCoin != null)
			{
				btnCoin.enabled = false;
				btnCoin.SetState(UIButtonColor.State.Disabled, true);
			}
		}

		if (lbFreeCount != null)
		{
			lbFreeCount.text = free.ToString("N0");
		}

		// The search runs again because FindGameObjectsWithTag returns only active objects, and
		// the panel that was just shown may hold more coin labels.
		FindObjectByTag<UILabel>(lbCoins, "coin");
		ApplyCoins();

		retry.gameObject.SetActive(true);
	}

	public void CoinContinue()
	{
		Game4.self.save.coin -= Common.useCoin;
		ApplyCoins();
		
		ShowContinue();
	}

	public void VideoContinue()
	{
		int free = PlayerPrefs.GetInt("free");
		
		if (free > 0)
		{
			return;
		}
		
		// A video continue refills the free count and is ignored while any free count remains.
		free = Common.freeCount;
		
		PlayerPrefs.SetInt("free", free);
		
		ShowContinue();
	}

	public void ShowContinue()
	{
		// Game4.SetResult reads this flag. Once it is set, a later failure skips the retry offer.
		bRetry = true;
		retry.gameObject.SetActive(false);
		_continue.gameObject.SetActive(true);
	}

	public abstract void Continue();
}
