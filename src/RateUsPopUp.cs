/*
 * Shows a rating popup over a given menu, restores that menu and shows ads on close, and on rating
 * opens GameData's package URL and records that the player rated.
 */
using UnityEngine;

public class RateUsPopUp : MonoBehaviour 
{
	public GameObject store;
	GameObject mainMenu;

	public void EnableStoreManager(GameObject objectToDisable)
	{
		mainMenu = objectToDisable;
		store.SetActive(true);
		if(mainMenu)
		{
			mainMenu.SetActive(false);
		}
	}

	public void DisableStoreManager()
	{
		SoundManager.instance.PlaySound(5);
		PlayerPrefs.SetString("NormalPopup","false");
		if(mainMenu)
		{
			mainMenu.SetActive(true);
		}
		AdManager.Instance.ShowAds();
		store.SetActive(false);
	}

	public void OnRateUs()
	{
		Application.OpenURL(GameData.Instance.packageURL);
		PlayerPrefs.SetString(SharedPreferences.rateUs,"true");
		DisableStoreManager();
	}

	void UnlockCharacter(int index)
	{
		// Turns a 1-based index into 0-based keys: index 3 sets "Player12" and "Player22".
		index = index - 1;
		PlayerPrefs.SetInt("Player1"+index,1);
		PlayerPrefs.SetInt("Player2"+index,1);
	}
}
