/*
 * Shows a prompt panel on every fifth start until the user accepts it. A countdown in PlayerPrefs
 * starts at 5 and drops by one on each Start; at 0 it opens the panel and resets to 5. OK opens
 * the store URL and stores a flag that keeps the panel hidden from then on.
 */
using UnityEngine;

public class Review : MonoBehaviour 
{	
	public string[] desc;
	public UIButton btnOK;
	public UIButton btnCancel;
	public UILabel lbDesc;
	public GameObject child;

	// Use this for initialization
	void Start () 
	{
		// The font is chosen by the same language index as the text.
		Define.self.SetFont(lbDesc);
		lbDesc.text = desc[Define.self.LANG];

		int reviewed = PlayerPrefs.GetInt("review", 0);

		if (reviewed == 1)
		{
			Hide();
		}
		else
		{
			int count = PlayerPrefs.GetInt("review_count", 5);
			count--;
			
			if (count <= 0)
			{
				Show();
				
				count = 5;
			}
			else
			{
				Hide();
			}
			
			PlayerPrefs.SetInt("review_count", count);
		}
	}

	public void OK()
	{
		Application.OpenURL(Define.self.STORE_URL);
		PlayerPrefs.SetInt("review", 1);
		Hide();
	}

	public void Show()
	{
		child.SetActive(true);
	}

	public void Hide()
	{
		child.SetActive(false);
	}
}
