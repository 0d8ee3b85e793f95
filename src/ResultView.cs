using UnityEngine;

public class ResultView : MonoBehaviour
{
	public SetResult result;
	public SocialView social;
	public UIPanel shop;
	public UIPanel buyShop;
	public UIPanel clear;
	public UISprite spResult;
	public UIButton btnRestart;
	public UILabel lbScore;
	public UILabel lbBest;
	public UILabel lbCoin;
	public GameObject newRecord;

	bool bAble;
	float elapsed;
	int last;
	int best;
	SaveData save = new SaveData();
	CustomGooglePlay gp;
	string inmobiInterstitialID = "YOUR_INMOBI_INTERSTITIAL_ID";
	
	void Awake()
	{
		save.Load();
		gp = GetComponent<CustomGooglePlay>();
	}

	void Start()
	{
		social.Hide();

		if(save.clear == 1)
		{
			btnRestart.normalSprite = "first_restart";
			clear.gameObject.SetActive(true);
			result.Hide();
		}
		else
		{
			btnRestart.normalSprite = "restart";
			result.Show();
		}
		
		bAble = false;
		elapsed = 0;
		last = save.score;
		best = save.best;
		lbCoin.text = save.coin.ToString("N0");
		
		save.addCount--;
		if(save.addCount <= 0)
		{
			InMobiAndroid.loadInterstitial(inmobiInterstitialID);
			save.addCount = 3;
		}
		
		//Stage
		save.stage--;
		save.stage = Mathf.Clamp(save.stage, 0, 47);
		save.Save();

		Invoke("GetTapPoint", 0.5f);
	}

	void GetTapPoint()
	{
		#if UNITY_ANDROID
		TapjoyPlugin.GetTapPoints();
		#endif
	}

	void LateUpdate()
	{
		BackButton();
		InMobiAndroid.showInterstitial();
		if(bAble) return;
		
		elapsed += Time.deltaTime;
		if(elapsed >= 1)
		{
			bAble = true;
		}
	}
	
	public void StartGame()
	{
		if(!bAble) return;
		Application.LoadLevel(2);
	}
	
	public void BackButton()
	{
		if (Input.GetKeyDown(KeyCode.Escape) == true)
		{
			if(buyShop.gameObject.activeSelf)
				buyShop.gameObject.SetActive(false);
			else if(shop.gameObject.activeSelf)
				shop.gameObject.SetActive(false);
			else if(social.gameObject.activeSelf)
				social.Hide();
	#if UNITY_ANDROID
			else
			{
				AndroidJavaClass jc = new AndroidJavaClass(Common.packageName);
				AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("instance");
				jo.Call("ShowPopupBanner");
				InMobiAndroid.loadInterstitial(inmobiInterstitialID);
			}
	#elif UNITY_IOS
			else if(Common.banner)
				HideBanner();
			else NendInterFace.GetInstance().ShowAndResume();
	#endif
		}
	}

	void HideBanner()
	{
		NendInterFace.GetInstance().HideAndPause();
		InMobiAndroid.destroyBanner();
	}

	public void ShowSocial()
	{
		social.Show();
	}

	public void OpenNanu()
	{
		Define.self.OpenNanu();
	}

	public void HeyManGames()
	{
		Application.OpenURL("http://games.example/heyman/heyman.html");
	}

	public void ShowOffers()
	{
		Msg.self.Show();
		#if UNITY_ANDROID
		TapjoyPluginAndroid.ShowOffers();
		#endif
	}
}
