/*
 * Persistent settings object reached through Define.self. It picks a language index from the
 * system language once, then uses it to choose the localized name, the file suffix and the label
 * font. It also holds the store URL list and other arrays set in the inspector. Awake must run
 * before any code that reads Define.self, such as the CSV loading in Game4Data.
 */
using UnityEngine;

public class Define : MonoBehaviour 
{
	public static Define self;
	public string[] name;
	public string[] url;

	public int[] up1;
	public int[] up2;
	public int[] up3;

	public UIFont other;
	public UIFont kor;

	public bool first = true;

	// Use this for initialization
	void Awake () 
	{
		self = this;
		first = true;
		DontDestroyOnLoad(gameObject);
	}

	private int lang = -1;
	public int LANG
	{
		get
		{
			// A value of -1 means the language is not resolved yet. After the first call, the
			// cached index is returned.
			if (lang != -1)
			{
				return lang;
			}

			switch (Application.systemLanguage)
			{
			case SystemLanguage.Korean:
				lang = 0;
				break;

			case SystemLanguage.Japanese:
				lang = 1;
				break;

			default:
				lang = 2;
				break;
			}
			
			return lang;
		}
	}

	public string STR_LANG
	{
		get
		{
			string str = string.Empty;

			// Maps 0, 1 and 2 to suffixes; any other value returns an empty string.
			if (LANG == 0)
			{
				str = "_kor";
			}
			else if (LANG == 1)
			{
				str = "_jpn";
			}
			else if (LANG == 2)
			{
				str = "_eng";
			}

			return str;
		}
	}

	public string NAME
	{
		get
		{
			// The array needs one entry for each language index 0 to 2.
			return name[LANG];
		}
	}

	public void SetFont(UILabel lb)
	{
		if (LANG == 0)
		{
			lb.bitmapFont = kor;
		}
		else
		{
			lb.bitmapFont = other;
		}
	}

	public string STORE_URL
	{
		get
		{
			return url[0];
		}
	}
	
	public void OpenNanu()
	{
		Application.OpenURL("https://game.nanoo.so/perfectworld");
	}
}
