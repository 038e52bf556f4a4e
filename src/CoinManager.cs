using UnityEngine;

public class CoinManager : MonoBehaviour 
{
	public static CoinManager instance;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Takes the price from the saved coins; with too few coins nothing changes.
	/// </summary>
	public bool TryMakePurchase(int price)
	{
		int coins = PlayerPrefs.GetInt("Coins",0);
		if(coins < price)
		{
			return false;
		}
		PlayerPrefs.SetInt("Coins",coins - price);
		PlayerPrefs.Save();
		return true;
	}
}
