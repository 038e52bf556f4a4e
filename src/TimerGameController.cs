/*
 * Counts the match clock down every frame, and at zero freezes time and shows a popup; closing it
 * loses the match, while coins or a watched ad add time and restart the round.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class TimerGameController : MonoBehaviour 
{
	public LocalGameManager gameManager;
	public GameObject timeOverPopUp;
	public StoreManager CoinStore;

	public float totalTime;
	public Text hourText,minTensText,minUnitsText;

	IEnumerator EverySecond()
	{
		FormatTime();
		// Uses scaled deltaTime, so the clock slows with the goal slow motion and stops while
		// timeScale is 0.
		while(totalTime > 0)
		{
			yield return null;
			totalTime -= Time.deltaTime;
			FormatTime();
		}
		totalTime = 0;
		FormatTime();
		OnTimeOver();
	}

	void OnTimeOver()
	{
		Time.timeScale = 0;
		timeOverPopUp.SetActive(true);
	}

	void FormatTime ()
	{
		// For 125.7 seconds: minute 2 and seconds 5, shown as "2", "0", "5".
		int minute = Mathf.FloorToInt (totalTime / 60);
		int seconds = Mathf.FloorToInt (totalTime - minute * 60);

		hourText.text = minute.ToString ();
		minTensText.text = (seconds/10).ToString ();
		minUnitsText.text = (seconds - ( (seconds/10) * 10 ) ).ToString ();
	}

	public void OnCloseTimeOverPopUp()
	{
		Time.timeScale = 1;
		timeOverPopUp.SetActive(false);
		gameManager.LoseGame();
	}

	public void OnStartVideoAdCalled()
	{
		AdManager.Instance.SeeVideoForMoreTime(gameObject);
	}

	public void OnTryPurchaseTimeFromCoins()
	{
		if(PlayerPrefs.GetInt("Coins") >= 5)
		{
			if(CoinManager.instance.TryMakePurchase(5))
			{
				GotNewTime(25f);
			}
		}
		else
		{
			CoinStore.EnableStore();
		}
	}

	void GotNewTime(float seconds)
	{
		Time.timeScale = 1;
		LocalGameManager.instance.StartNewGame();
		timeOverPopUp.SetActive(false);
		// Once the clock has hit zero its coroutine has finished, so StartTime is needed to count
		// again.
		totalTime += seconds;
		StartTime();
	}

	public void AdPlaySuccessful()
	{
		GotNewTime(15f);
	}

	public void AdPlayUnSuccessful()
	{
		OnCloseTimeOverPopUp();
	}

	void Start ()
	{
	}

	public void StartTime()
	{
		FormatTime();
		// Started by name so StopTime can stop it by the same name.
		StartCoroutine("EverySecond");
	}

	public void StopTime()
	{
		StopCoroutine("EverySecond");
	}
}
