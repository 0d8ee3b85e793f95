/*
 * Shows or hides its own object, which serves as the social panel.
 */
using UnityEngine;

public class SocialView : MonoBehaviour
{
	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
