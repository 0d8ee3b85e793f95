/*
 * Switches two side buttons between a paused look and a live look around a pause popup.
 * ShowPausePopup swaps each button's object for its sprite and disables its UIButton.
 * ClosePopupAndResume restores normal time scale, hides the popup and reverses that swap.
 */
using UnityEngine;

public class ResumeButton : MonoBehaviour {

	public GameObject popup;
	public GameObject heyManManager;
	private BoxCollider2D thisCollider2D;

	public UIButton leftButton;
	
	public UIButton rightButton;
	
	public GameObject leftButtonSprite;
	
	public GameObject rightButtonSprite;

	public GameObject leftButtonObj;

	public GameObject rightButtonObj;

	// Use this for initialization
	void Start () {

		thisCollider2D = GetComponent<BoxCollider2D>();
	}

	public void ShowPausePopup()
	{
		leftButtonSprite.SetActive(true);
		rightButtonSprite.SetActive(true);
		leftButton.isEnabled = false;
		rightButton.isEnabled = false;
		leftButtonObj.SetActive(false);
		rightButtonObj.SetActive(false);

	}

	public void ClosePopupAndResume()
	{
		// A time scale of 1 is normal game speed; ShowPausePopup itself does not change it.
		Time.timeScale = 1;
		popup.SetActive(false);
		leftButton.isEnabled = true;
		leftButton.enabled = true;
		rightButton.isEnabled = true;
		rightButton.enabled = true;
		leftButtonSprite.SetActive(false);
		rightButtonSprite.SetActive(false);
		leftButtonObj.SetActive(true);
		rightButtonObj.SetActive(true);
		leftButton.isEnabled = true;
		rightButton.isEnabled = true;
	}
	
	// Update is called once per frame
	void Update () {

		// Runs every frame, so one or more touches anywhere on screen resumes at once.
		if (Input.touchCount >= 1) {
			ClosePopupAndResume();
		}
	}
}
