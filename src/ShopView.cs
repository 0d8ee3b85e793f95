/*
 * Runs an upgrade shop for three items paid for with coins from SaveData, which is loaded in
 * Awake. Each index ties together uis[i], items[i] and save.lv[i]. SetItem fills a row with the
 * price for the current level and the current and next percentages. A BuyItem button records
 * select and shows the purchase panel, filled the same way. Buy charges the price, raises the
 * level, saves and redraws everything.
 */
using UnityEngine;

public class ShopView : MonoBehaviour {

	private Game game;
	private CustomGooglePlay gp;

	public UIUpgradeItem[] uis;
	public ItemCost[] items = new ItemCost[3];
	private SaveData save = new SaveData();

	public UIUpgradeItem buyItem;

	public UIButton btnOK;

	public UILabel[] coin;

	public UIPanel plBuy;
	public int select;

	void Awake () {
		game = FindObjectOfType<Game>();
		gp = GetComponent<CustomGooglePlay>();
		save.Load();
	}

	void Start () {
		UpdateUI();
	}
	
	public void UpdateUI () {
		plBuy.gameObject.SetActive(false);
		UpdateCoin();

		for (int i = 0; i < uis.Length; i++)
		{
			SetItem(i, uis[i]);
			uis[i].SetTweenAlpha(save.lv[i]);
		}
	}


	void UpdateCoin () {
		foreach (UILabel l in coin)
		{
			l.text = save.coin.ToString("N0");
		}
	}

	public void SetItem(int i, UIUpgradeItem item) {
		ItemCost cost = items[i];
		int lv = save.lv[i];
		UISprite sp = uis[i].GetComponent<UISprite>();
		// The price shown is cost indexed by the current level, so cost needs an entry for every
		// level the item can reach.
		item.Init(lv, cost.cost[lv], save.coin, sp.spriteName);

		string[] s = null;
		switch (i)
		{
		case 0:
			s = Item0();
			break;
		case 1:
			s = Item1();
			break;
		case 2:
			s = Item2();
			break;
		}

		item.SetDesc(s[0], s[1]);
	}

	string[] Item0() {
		string[] s = new string[2];
		s[0] = Define.self.up1[save.lv[0]].ToString() + "%";

		// At Common.maxLV the next value shows MAX instead of reading up1 one past the current
		// level; at level 2 the labels are up1[2] and up1[3].
		if (save.lv[0] == Common.maxLV)
		{
			s[1] = "MAX";
		} else {
			s[1] = Define.self.up1[save.lv[0]+1].ToString() + "%";
		}
		return s;
	}

	string[] Item1() {
		string[] s = new string[2];
		s[0] = Define.self.up2[save.lv[1]].ToString() + "%";
		
		if (save.lv[1] == Common.maxLV)
		{
			s[1] = "MAX";
		} else {
			s[1] = Define.self.up2[save.lv[1]+1].ToString() + "%";
		}
		return s;
	}

	string[] Item2() {
		string[] s = new string[2];
		s[0] = Define.self.up3[save.lv[2]].ToString() + "%";
		
		if (save.lv[2] == Common.maxLV)
		{
			s[1] = "MAX";
		} else {
			s[1] = Define.self.up3[save.lv[2]+1].ToString() + "%";
		}
		return s;
	}


	//==========  Buy functions
	public void BuyItem0() {
		select = 0;
		ApplySelectItem();
	}
	public void BuyItem1() {
		select = 1;
		ApplySelectItem();
	}
	public void BuyItem2() {
		select = 2;
		ApplySelectItem();
	}

	void ApplySelectItem() {
		SetItem(select, buyItem);
		buyItem.SetTweenAlpha(save.lv[select]);
		plBuy.gameObject.SetActive(true);
	}

	public void Buy() {
		// The price is read before the level rises, so at level 0 the player pays cost[0] and the
		// item becomes level 1.
		save.coin -= items[select].cost[save.lv[select]];
		save.lv[select]++;
		save.Save();
		UpdateCoin();
		UpdateUI();
		plBuy.gameObject.SetActive(false);
	}

	public void Cancel() {
		plBuy.gameObject.SetActive(false);
	}

	public void Show() {
		gameObject.SetActive(true);
	}
	
	public void Back() {
		UpdateCoin();
		gameObject.SetActive(false);
	}

	public void ShowOffer() {
		Msg.self.Show();
		TapjoyPluginAndroid.ShowOffers();
	}
}
