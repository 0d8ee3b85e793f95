/*
 * At Start, hides plusObj, then picks the title sprite and plusObj's local position by system
 * language, falling back to the English pair for any other language.
 */
using UnityEngine;

public class StartScript : MonoBehaviour {

	public UISprite title;
	public GameObject plusObj;
	public Vector3 koreanPosition;
	public Vector3 japanPosition;
	public Vector3 englishPosition;
	// Use this for initialization
	void Start () {
		plusObj.SetActive(false);
		if(Application.systemLanguage.ToString() == "Japanese"){
			title.spriteName = "heyman01-title_jpn";
			plusObj.transform.localPosition = japanPosition;
		}else if(Application.systemLanguage.ToString() == "Korean"){
			title.spriteName = "heyman01-title_kor";
			plusObj.transform.localPosition = koreanPosition;
		}else{
			title.spriteName = "heyman01-title_eng";
			plusObj.transform.localPosition = englishPosition;
		}
		// Resets the stored GameOverReview value to 0 every time this Start runs.
		PlayerPrefs.SetInt("GameOverReview", 0);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
