using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Coin and full-version store; sprites depend on the pro flag, and opening from the timer popup
/// changes the close behaviour.
/// </summary>
public class StoreManager : MonoBehaviour 
{
	public GameObject store;
	GameObject mainMenu;
	public Sprite CoinsCrateFREE, CoinsCratePRO, FullVersionFREE, FullVersionPRO;
	public GameObject Crate, FullVersion;
	public static StoreManager instance;
	bool fromTimerPopup;

	void Awake()
	{
		instance = this;
		fromTimerPopup = false;
		// Requires GameData.Instance to exist before this Awake.
		if(GameData.Instance.isProVersion){
			Crate.GetComponent<Image>().sprite = CoinsCratePRO;
			FullVersion.GetComponent<Image>().sprite = FullVersionPRO;
		}
		else
		{
			Crate.GetComponent<Image>().sprite = CoinsCrateFREE;
			FullVersion.GetComponent<Image>().sprite = FullVersionFREE;
		}
	}

	public void EnableStoreManager(GameObject objectToDisable)
	{
		// Returns early when already open so an earlier hidden menu is not overwritten.
		if(store.activeSelf)
		{
			return;
		}
		mainMenu = objectToDisable;
		store.SetActive(true);
		if(mainMenu)
		{
			mainMenu.SetActive(false);
		}
	}

	public void EnableStore()
	{
		// Set even if the store is already open; closing the store clears it.
		fromTimerPopup = true;
		if(store.activeSelf)
		{
			return;
		}
		store.SetActive(true);
	}

	public void DisableStoreManager()
	{
		SoundManager.instance.PlaySound(5);
		// From the timer popup there is no hidden menu and no ad, since the time-over popup is
		// still shown.
		if(!fromTimerPopup)
		{
			AdManager.Instance.ShowAds();
			if(mainMenu)
			{
				mainMenu.SetActive(true);
			}
		}
		fromTimerPopup = false;
		store.SetActive(false);
	}

	public void OnGlassPurchase()
	{
		SoundManager.instance.PlaySound(5);
		// Indices 22 to 27 map to products in StoreHandler; the store stays open.
		FindObjectOfType<StoreHandler>().BuyItem(22); //index of the product for buying

	}

	public void OnBowlPurchase()
	{
		SoundManager.instance.PlaySound(5);
		FindObjectOfType<StoreHandler>().BuyItem(23); //index of the product for buying

	}

	public void OnPlatterPurchase()
	{
		SoundManager.instance.PlaySound(5);
		FindObjectOfType<StoreHandler>().BuyItem(24); //index of the product for buying
	}

	public void OnBasketPurchase()
	{
		SoundManager.instance.PlaySound(5);
		FindObjectOfType<StoreHandler>().BuyItem(25); //index of the product for buying

	}

	public void OnCratePurchase()
	{
		SoundManager.instance.PlaySound(5);
		FindObjectOfType<StoreHandler>().BuyItem(26); //index of the product for buying

	}

	public void OnFullVersionPurchase()
	{
		SoundManager.instance.PlaySound(5);
		FindObjectOfType<StoreHandler>().BuyItem(27); //index of the product for buying
	}

	public void OnRestore()
	{
		FindObjectOfType<StoreHandler>().RestoreTransaction();
	}
}
