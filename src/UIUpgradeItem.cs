/*
 * Fills an upgrade row from a level, a cost and the player's money. At Common.maxLV it shows max
 * labels and lights every level marker. Below that it lights the markers up to lv and previews the
 * next level. Buying is enabled only when cost does not exceed money, and it is disabled at max
 * level.
 */
using UnityEngine;

public class UIUpgradeItem : MonoBehaviour {

	public UISprite spName;
	public GameObject[] count;
	public UIButton btnBuy;
	public UILabel[] lbLV;
	public UILabel[] lbDesc;
	public UILabel lbCost;

	public void Init(int lv, int cost, int money, string name)
	{
		if(lv == Common.maxLV)
		{
			spName.spriteName = "upgrade_max";
			lbLV[0].text = "LV 10";
			lbLV[1].text = "MAX";
			for (int i=0; i < Common.maxLV; ++i) 
			{
				DestroyTween(count[i]);
				count[i].SetActive(true);
			}
			lbCost.text = string.Empty;
		}
		else
		{
			spName.spriteName = "upgrade_preview";
			lbLV[0].text = "LV " + lv.ToString();
			lbLV[1].text = "LV " + (lv+1).ToString();

			for (int i=0; i < Common.maxLV; ++i) 
			{
				DestroyTween(count[i]);
				// For lv 3, markers 0 to 2 are shown and markers 3 and above are hidden.
				if(i < lv) count[i].SetActive(true);
				else count[i].SetActive(false);
			}

			lbCost.text = cost.ToString();
			spName.spriteName = name;
			if(btnBuy != null) btnBuy.normalSprite = "upgrade_preview";
		}

		if(cost > money)
		{
			if(btnBuy != null)
			{
				btnBuy.SetState(UIButtonColor.State.Disabled, true);
				btnBuy.isEnabled = false;
			}
		}
		else if(btnBuy != null) 
		{
			btnBuy.SetState(UIButtonColor.State.Normal, true);
			btnBuy.isEnabled = true;
		}

		if(lv == Common.maxLV && btnBuy != null) 
		{
			btnBuy.normalSprite = "upgrade_max";
			btnBuy.isEnabled = false;
			btnBuy.enabled = false;
		}

		// This runs on both paths, so name replaces the upgrade_max sprite set above.
		spName.spriteName = name;
	}

	void DestroyTween(GameObject obj)
	{
		TweenAlpha tween = obj.GetComponent<TweenAlpha>();
		if(tween == null) return;
		// Sampling at factor 0 restores the from alpha of 1 before the blink tween is removed.
		tween.Sample(0, true);
		Destroy(tween);
	}

	public void SetDesc(string src, string dest)
	{
		lbDesc[0].text = src;
		lbDesc[1].text = dest;
	}
	
	public void SetTweenAlpha(int i)
	{
		if(i >= Common.maxLV) return;
		
		count[i].SetActive(true);
		TweenAlpha tween = count[i].AddComponent<TweenAlpha>();
		tween.from = 1;
		tween.to = 0;
		tween.duration = 0.5f;
		tween.style = UITweener.Style.PingPong;
		tween.Play();
	}
}
