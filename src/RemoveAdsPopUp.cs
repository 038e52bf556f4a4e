/*
 * Popup that hides a given menu while open and restores it on close; closing also shows ads, while
 * buying passes product 1 to the scene's StoreHandler and closes without showing ads.
 */
using UnityEngine;

public class RemoveAdsPopUp : MonoBehaviour 
{
	public GameObject store, ProgressCircle;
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
		if(mainMenu)
		{
			mainMenu.SetActive(true);
		}
		AdManager.Instance.ShowAds();
		store.SetActive(false);
	}

	public void OnMakePurchase()
	{
		SoundManager.instance.PlaySound(5);
		FindObjectOfType<StoreHandler>().BuyItem(1); //index of the product for buying
		if(mainMenu)
		{
			mainMenu.SetActive(true);
		}
		store.SetActive(false);
	}
}
