using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Game-over menu: shows the coins won and adds them to the saved coins.
/// </summary>
public class GameOverUIManager : MonoBehaviour 
{
	public Text coinsWonText;

	public void SetCoinsWon(int coins)
	{
		coinsWonText.text = coins.ToString();
		PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins",0) + coins);
		PlayerPrefs.Save();
	}
}
