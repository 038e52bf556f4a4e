/*
 * Popup that hides a given menu while open; closing restores it and shows ads, while buying turns
 * on ProgressCircle, requests product 27 from StoreHandler and closes without showing ads.
 */
using UnityEngine;

public class SP_Popup : MonoBehaviour 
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
		ProgressCircle.SetActive(true);
		FindObjectOfType<StoreHandler>().BuyItem(27); //index of the product for buying
		if(mainMenu)
		{
			mainMenu.SetActive(true);
		}
		store.SetActive(false);
	}
}
