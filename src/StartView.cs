using UnityEngine;

public class StartView : MonoBehaviour
{
	public UIPanel shop;
	public UIPanel buyShop;
	public SocialView social;
	public UILabel lbCoin;
	SystemLanguage lang;
	bool able;
	public string adURL = "https://play.google.com/store/apps/details?id=com.example.perfectworld";
	bool loadInmobiAD;
	string inmobiBannerID = "YOUR_INMOBI_BANNER_ID";
	string inmobiInterstitialID = "YOUR_INMOBI_INTERSTITIAL_ID";

	void OnPlacementContentDismiss(string placement, FiveRocksUnity.FiveRocksActionRequest actionRequest) {
		loadInmobiAD = true;
	}

	void Start()
	{
		FiveRocksUnity.FiveRocks.OnPlacementContentDismiss += OnPlacementContentDismiss;
		FiveRocksUnity.FiveRocks.ShowPlacementContent("HeyMANGAME_Advertise");

		Common.lang = Application.systemLanguage;
		SaveData save = new SaveData();
		save.Load();
		lbCoin.text = save.coin.ToString("N0");

		switch(Common.lang)
		{
		case SystemLanguage.Korean: Localization.language = "Korea"; break;
		case SystemLanguage.Japanese: Localization.language = "Japan"; break;
		default: Localization.language = "English"; break;
		}

		Invoke("Able", 1.0f);
		shop.gameObject.SetActive(false);
		HideSocial();
		HideBanner();
		Invoke("GetTapPoint", 0.5f);
		
		loadInmobiAD = false;
		InMobiAndroid.init (inmobiInterstitialID, null);
		InMobiAndroid.loadInterstitial(inmobiInterstitialID);
		Invoke("LoadInmobiBanner", 0.1f);
	}
	
	void OnDestroy()
	{
		FiveRocksUnity.FiveRocks.OnPlacementContentDismiss -= OnPlacementContentDismiss;
	}
	
	void LoadInmobiBanner()
	{
		InMobiAndroid.init (inmobiBannerID, null);
		InMobiAndroid.createBanner (InMobiAdPosition.BottomCenter, inmobiBannerID, InMobiAdSize.Banner, 20);
	}
	
	void GetTapPoint()
	{
		TapjoyPlugin.GetTapPoints();
	}

	void Able()
	{
		able = true;
	}
	
	public void HideLogo()
	{
		SoundMgr.self.PlayBGM("bgm_ingame", true);
	}
	
	public void ShowSocial()
	{
		social.Show();
	}
	
	public void HideSocial()
	{
		social.Hide();
	}

	public void StartGame()
	{
		Application.targetFrameRate = 60;
		Application.LoadLevel(2);
	}
	
	public void ShowShop()
	{
		shop.gameObject.SetActive(true);
	}
	
	public void LeaderBoard()
	{
		HeyManSocial.GetInstance().ShowLeaderBoardUI();
	}

	public void Archivement()
	{
		HeyManSocial.GetInstance().ShowAchivementUI();
	}

	public void OpenNanu()
	{
		Define.self.OpenNanu();
	}

	void ShowBanner()
	{
		switch(Application.systemLanguage)
		{
		case SystemLanguage.Japanese:
		{
			NendInterFace.GetInstance().ShowAndResume();
			break;
		}
		}
	}

	void HideBanner()
	{
		switch(Application.systemLanguage)
		{
		case SystemLanguage.Japanese:
		{
			NendInterFace.GetInstance().HideAndPause();
			break;
		}
		}
	}

	public void Review() { Application.OpenURL(Define.self.STORE_URL); }

	void LateUpdate()
	{
		if (Input.GetKeyDown(KeyCode.Escape) == true)
		{
			if(buyShop.gameObject.activeSelf)
				buyShop.gameObject.SetActive(false);
			else if(shop.gameObject.activeSelf)
				shop.gameObject.SetActive(false);
			else if(social.gameObject.activeSelf)
				social.gameObject.SetActive(false);
			else
			{
				AndroidJavaClass jc = new AndroidJavaClass(Common.packageName);
				AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("instance");
				jo.Call("ShowPopupBanner");
				InMobiAndroid.loadInterstitial(inmobiInterstitialID);
			}
		}
		
		if(loadInmobiAD)
		{
			loadInmobiAD = false;
			InMobiAndroid.showInterstitial();
		}
	}
	
	public void ShowOffer()
	{
		Msg.self.Show();
		if(Application.isEditor) return;
		#if UNITY_ANDROID
		TapjoyPluginAndroid.ShowOffers();
		#elif UNITY_IOS
		TapjoyPluginIOS.ShowOffers();
		#endif
	}

	public void HeyManGames()
	{
		Application.OpenURL("http://games.example/heyman/heyman.html");
	}
	
	public void ExitAdd()
	{
		if(!able) return;
		
		ShowBanner();
	}

	public void Advertise()
	{
		ExitAdd();
		Application.OpenURL(adURL);
	}
}
