/*
 * Once at Start, sets the leaderboard and achievement sprites to fixed sprite names and gives each
 * button that same name for its normal and pressed states, so pressing shows no change of image.
 */
using UnityEngine;

public class SocialPopup : MonoBehaviour {

	public UISprite leaderboard;
	public UISprite achivement;
	public UIButton leaderboardButton;
	public UIButton achivementButton;

	// Use this for initialization
	void Start () {
		leaderboard.spriteName = "heyman_aos_leaderboard";
		leaderboardButton.normalSprite = "heyman_aos_leaderboard";
		leaderboardButton.pressedSprite = "heyman_aos_leaderboard";
		achivement.spriteName = "heyman_aos_achievement";
		achivementButton.normalSprite = "heyman_aos_achievement";
		achivementButton.pressedSprite = "heyman_aos_achievement";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
