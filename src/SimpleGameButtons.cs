/*
 * Sets up the match scene's buttons from the saved GamePlayMode: the left play button shows only
 * in mode 2, any mode other than 1 or 2 returns to MainMenu, and Back shows ads before leaving.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SimpleGameButtons : MonoBehaviour 
{
	public GameObject leftPlayButton;
	void Start()
	{
		int gamePlayMode = PlayerPrefs.GetInt("GamePlayMode",0);
		if(gamePlayMode == 1)//player vs comp
		{
			leftPlayButton.SetActive(false);
		}
		else if(gamePlayMode == 2)//player vs player
		{
			leftPlayButton.SetActive(true);
		}
		else
		{
			SceneManager.LoadScene("MainMenu");
		}
	}

	public void OnBackButtonClick()
	{
		SoundManager.instance.PlaySound(5);
		AdManager.Instance.ShowAds();
		SceneManager.LoadScene("MainMenu");
	}
}
