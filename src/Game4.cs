/*
 * Runs the stage loop through Game4.self. It copies and shuffles the stage list, starts a round,
 * and judges a tap by the bar's distance from view.sucess. HeyMan4 then animates the outcome, and
 * SetResult either awards coins and advances or hands over to the retry and result screens. stage
 * is the position in the shuffled list, and Save writes progress, best and clear state to
 * SaveData. Game4Data.self must be loaded before Start copies its rows.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Game4 : MonoBehaviour
{
	public static Game4 self;
	public View4 view;
	public HeyMan4 man;
	public List<StageData> data = new List<StageData>();
	public SaveData save = new SaveData();
	public bool bStart;
	
	public enum RESULT
	{
		OVER = -1,
		NONE = 0,
		GOOD,
		PERFECT
	}

	public RESULT result;

	[HideInInspector] public int stage;
	public bool bInGame;
	public float[] addCoins;
	
	CustomGooglePlay gp;

	// Use this for initialization
	void Awake () 
	{
		self = this;
		save.Load();
		
		gp = GetComponent<CustomGooglePlay>();
	}
	
	// Use this for initialization
	void Start () 
	{
		foreach (StageData row in Game4Data.self.data)
		{
			data.Add(row);
		}
		
		Reset();
		ShuffleData();
	
		if (save.tutorial == 0)
		{
			view.ShowTutorial();
		}
		else
		{
			StartGame();
		}
	}

	/// <summary>
	/// Losing focus during a round opens the pause panel, which also freezes time.
	/// </summary>
	void OnApplicationFocus(bool focusStatus)
	{
		if (focusStatus == false)
		{
			if (bInGame)
			{
				view.Pause();
			}
		}
	}

	public void StartGame()
	{
		bInGame = true;
		save.TUTORIAL = 1;
		
		SoundMgr.self.PlayBGM("bgm_ingame", true);

		// Reaching the last slot of the list shows the clear sequence instead of a new round.
		if (stage >= data.Count-1)
		{
			view.ShowClearParticle();
			view.Invoke("ShowClear", 2.5f);
		}
		else
		{
			save.clear = 0;
			Clear();
			view.NewGame();
		}
	}

	public void Reset()
	{
		stage = save.stage;
		
		Clear();
	}

	void ShuffleData()
	{
		for (int t=0; t<data.Count; ++t) 
		{
			StageData tmp = data[t];
			// The int overload of Random.Range excludes its max, so r falls between 1 and Count-1.
			int r = Random.Range(1, data.Count);
			data[t] = data[r];
			data[r] = tmp;
		}

		// After the shuffle, the entry with index 45 moves to slot 0 and the one with index 47
		// moves to slot 49.
		for (int i=0; i<data.Count; ++i)
		{
			if (data[i].index == 45)
			{
				StageData tmp = data[i];
				data[i] = data[0];
				data[0] = tmp;
				continue;
			}

			if (data[i].index == 47 && i != 49)
			{
				StageData tmp = data[i];
				data[i] = data[49];
				data[49] = tmp;
				// The entry brought here from slot 49 may be 45, so this slot is looked at again.
				--i;
			}
		}
	}

	public void Clear()
	{
		man.Reset();
		bStart = false;
		result = RESULT.NONE;
	}
	
	void FixedUpdate () 
	{
		if (Input.touchCount > 0)
		{
			Tap();
		}
	}

	public void Tap()
	{
		if (!bStart)
		{
			return;
		}

		// A touch that lands on the object named pause is left to the pause button and does not
		// stop the bar.
		Ray ray = UICamera.currentCamera.ScreenPointToRay(Input.mousePosition);
		RaycastHit[] hits = Physics.RaycastAll(ray, 100f);
		foreach(RaycastHit hit in hits)
		{
			if (hit.collider.gameObject.name == "pause")
			{
				return;
			}
		}

		// FixedUpdate calls Tap on every step while a touch is down, so clearing this flag makes
		// later calls return at once.
		bStart = false;
		
		float x1 = view.bar.transform.localPosition.x;
		float x2 = view.sucess.transform.localPosition.x;
		float half = view.sucess.localSize.x / 2f;
		float distance = Mathf.Abs(x1 - x2);
		
		// Example: with a target 40 wide (half is 20), a distance of 2 is PERFECT, 10 is GOOD and
		// 25 is OVER.
		if (distance <= 3f)
		{
			result = RESULT.PERFECT;
		}
		else if (distance <= half)
		{
			result = RESULT.GOOD;
		}
		else
		{
			result = RESULT.OVER;
		}
		
		SoundMgr.self.Play("SE_stop");
		view.Stop();
		man.Play();
	}

	public void Save()
	{
		save.score = stage;
		
		// At stage 49, the stored resume stage is 0, while score and best still record 49.
		if (stage == 49)
		{
			save.stage = 0;
		}
		else
		{
			save.stage = stage;
		}
		
		if (stage > save.best)
		{
			save.best = stage;
		}
		
		if (stage == data.Count-1)
		{
			save.clear = 1;
		}
		else
		{
			// from and to record the index values of the current and next entries.
			save.from = data[stage].index;
			save.to = data[stage+1].index;
		}
		
		save.Save();
	}

	public void GoResult()
	{
		Time.timeScale = 1f;
		gp.SendResult(stage+1);
		Application.LoadLevel(3);
	}

	public IEnumerator SetResult()
	{
		bInGame = false;
		
		// When ShowResult returns true, progress is saved without advancing, then the retry, best
		// or result screen follows. Otherwise coins are paid and the stage advances.
		if (view.ShowResult(result))
		{
			SoundMgr.self.Play("SE_BAN");
			
			yield return new WaitForSeconds(view.tsResult.duration+1f);
			
			Save();
			
			if (view.bRetry == false)
			{
				view.Retry();
			}
			else
			{
				if (stage >= save.best && stage != 0)
				{
					view.Best();
				}
				else
				{
					GoResult();
				}
			}
		}
		else
		{
			int val = 0;
			
			switch (result)
			{
			case RESULT.GOOD:
				// Example: at stage 4 with a multiplier of 1.5, GOOD pays (int)(5*1.5) = 7 and
				// PERFECT pays (int)(5*2*1.5) = 15. The cast truncates.
				val = (int)((stage+1) * addCoins[save.lv[1]]);
				break;
			case RESULT.PERFECT:
				val = (int)((stage+1) * 2f * addCoins[save.lv[1]]);
				break;
			}
			
			save.coin += val;
			view.ApplyCoins(save.coin, val);
			
			yield return new WaitForSeconds(view.tsResult.duration+1f);
			
			stage++;
			Save();
			
			gp.SendAchievement(stage);
			gp.SendAchivement(data[stage].index);

			print(data[stage].name);
			
			StartGame();
		}
	}

	public void Skip()
	{
		// Stops the running jump sequence and goes straight to Result. Both coroutines are started
		// by name, so their method names must not change.
		man.StopAllCoroutines();
		man.StartCoroutine("Result");
	}
}
