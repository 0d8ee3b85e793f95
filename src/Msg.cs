/*
 * Shows or hides a message panel through the static self set in Awake. Show(bool) picks msg by the
 * Define.self.LANG index, and Show(bool, string) sets the text even when hiding.
 */
using UnityEngine;

public class Msg : MonoBehaviour {
	public GameObject pl;
	public static Msg self;
	public UILabel lb;
	public string[] msg;

	void Awake()
	{
		self = this;
	}

	void Start()
	{
		Define.self.SetFont(lb);
	}

	public void Show(bool show)
	{
		pl.gameObject.SetActive(show);
		if(show) lb.text = msg[Define.self.LANG];
	}

	public void Show(bool show, string str)
	{
		pl.gameObject.SetActive(show);
		lb.text = str;
	}
	
	public void Show()
	{
		Show(true);
	}

	public void Hide()
	{
		Show(false);
	}
}
