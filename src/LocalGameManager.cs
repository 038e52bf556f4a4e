/*
 * Runs a local match. The first click spawns both sides and drops the ball, then every frame
 * during play checks whether the ball crossed either goal line. A goal below poalHeight scores and
 * slows time, and after a delayed zoom the players are respawned; five goals end the match with
 * the result panel, coins and saved stats. winner carries between rounds and picks the half the
 * ball restarts over.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class LocalGameManager : MonoBehaviour 
{
	/// <summary>
	/// Set by the first instance to wake; a later one only logs an error.
	/// </summary>
	public static LocalGameManager instance;
	public GameOverUIManager gameOverMenu;
	public GameObject[] mySounds;
	public Text redScore,blueScore;
	public GameObject redWins,blueWins,youWin,youLose;
	public GameObject footBall;
	public GameObject leftForward;
	public GameObject leftDefender;
	public GameObject rightForward;
	public GameObject rightDefender;
	public Animator introduction;
	public GameObject redPointer;
	public GameObject redPointer2;
	public float forwardPushForce = 15f;
	public float defenderPushForce = 25f;
	//positions
	//between 0 and groundLimit
	[Tooltip("Value between 0 and groundLimit.")]
	public float forwardX = 5f;
	[Tooltip("Value between 0 and groundLimit.")]
	public float defenderX = 13f;
	public float groundLimit = 16f;
	//ball height check for goal
	public float poalHeight = 7;
	[HideInInspector]
	public bool game = true;
	bool winner = true; //left user winner =  true
	int leftPlayerScore = 0;
	int rightPlayerScore = 0;
	/// <summary>
	/// True until the first click; Update waits on it before play starts.
	/// </summary>
	bool startingNewTournament = true;
	public HandleBackgrounds HandleBG;

	int gamePlayMode;
	public TimerGameController gameTimer;

	void Awake()
	{
		if (instance == null) {
			Debug.Log ("Assigning Instance" );
			instance = this;
		} else {
			Debug.LogError ("LocalGameManager instance already exists in the scene");
		}
		// Marks the session new so the first click starts the match timer once.
		PlayerPrefs.SetString("NewGame","true");
		// Replaces the inspector reference with the ball BallManager returns.
		footBall = GetComponent<BallManager> ().CreateNewBall (footBall);
		gamePlayMode = PlayerPrefs.GetInt("GamePlayMode",0);
		// Mode 1 shows one pointer, mode 2 both; other modes leave them as set in the scene.
		if(gamePlayMode == 1){
			redPointer.SetActive(true);
			redPointer2.SetActive(false);
		}
		else if(gamePlayMode == 2){
			redPointer.SetActive(true);
			redPointer2.SetActive(true);
		}
	}

	void Start () 
	{
		//Stop all other music.
		SoundManager.instance.StopAllSounds();
		startingNewTournament = true;
		//loadnew players
		LoadNewPlayers();
		AssignValues();
		game = false;
		StartCoroutine(ActiveAllSounds());
	}

	Vector3 ballPosition;
	void Update()
	{
		// Goal checks run only during play; CheckIfGameOver sets game to false, so each goal is
		// handled once.
		if(game)
		{
			CheckIfGameOver();
		}
		else if(startingNewTournament)
		{
			if(Input.GetMouseButtonDown(0))
			{
				SoundManager.instance.PlaySound(6);
				if(PlayerPrefs.GetString("NewGame") == "true")
				{
					PlayerPrefs.SetString("NewGame","false");
					gameTimer.StartTime();
				}
				startingNewTournament = false;
				Destroy(introduction.gameObject);
				Destroy(redPointer);
				if(redPointer2.activeInHierarchy){
					Destroy(redPointer2);
				}
				StartNewGame();
			}
		}
	}

	void CheckIfGameOver()
	{
		ballPosition = footBall.transform.position;
		///left player scored a goal
		if(ballPosition.x > groundLimit)
		{
			// Below poalHeight counts as a goal; higher, no point is given and winner=false
			// restarts the ball over the left half.
			if(ballPosition.y<poalHeight)
			{//left->true || winner->true

				SoundManager.instance.PlaySound(3);
				winner = true;
				// Slow motion until StartGameDelayed or StartGame restores 1.
				Time.timeScale = 0.2f;
				leftPlayerScore++;
				redScore.text = leftPlayerScore.ToString();
			}
			else
			{
				//left->true || winner->false
				winner = false;
			}
			game = false;
			// Five goals end the match; below that the next round starts after the zoom.
			if(leftPlayerScore < 5)
			{
				StartCoroutine(StartGameDelayed());
			}
			else
			{
				GetComponent<MyEveryplayHelperClass>().StopMyRecording();
				gameOverMenu.gameObject.SetActive(true);

				// In computer mode the left side reaching five is shown as a loss with 0 coins;
				// otherwise red wins and 5 coins are given.
				if(InputManager.instance.isCompAIEnabled)
				{
					FacebookManager.Instance.FBAnalyticsGameLose("Loose","Game Loose");
					redWins.SetActive(false);
					blueWins.SetActive(false);
					youLose.SetActive(true);
					youWin.SetActive(false);
					gameOverMenu.SetCoinsWon(0);
					SoundManager.instance.PlaySound(7); //highscore
					SoundManager.instance.PlaySound(1); //lose
				}
				else
				{
					redWins.SetActive(true);
					blueWins.SetActive(false);
					youLose.SetActive(false);
					youWin.SetActive(false);
					gameOverMenu.SetCoinsWon(5);
					SoundManager.instance.PlaySound(2);

					if(PlayerPrefs.GetInt("Achievement_GoodSport",0)==0){
						PlayerPrefs.SetInt("Achievement_GoodSport",1);
						PlayerPrefs.Save();
					}

				}
			}
		}
		///Right player scored a goal
		else if(ballPosition.x < -groundLimit)
		{
			// Mirror of the left check: below poalHeight scores for the right side, higher sets
			// winner=true so the ball restarts over the right half.
			if(ballPosition.y<poalHeight)
			{//right->true || winner->false


				SoundManager.instance.PlaySound(3);
				winner = false;
				Time.timeScale = 0.2f;
				rightPlayerScore++;
				blueScore.text =	rightPlayerScore.ToString();

				if(InputManager.instance.isCompAIEnabled)
				{
					PlayerPrefs.SetInt("lifeGoalsAgainstAI",PlayerPrefs.GetInt("lifeGoalsAgainstAI",0)+1);
					PlayerPrefs.Save();
				}

			}
			else
			{//right->true || winner->true
				winner = true;
			}
			game = false;
			if(rightPlayerScore < 5)
			{
				StartCoroutine(StartGameDelayed());
			}
			else
			{
				GetComponent<MyEveryplayHelperClass>().StopMyRecording();
				gameOverMenu.gameObject.SetActive(true);

				// In computer mode the right side reaching five is a win, adding to lifetime wins
				// and setting the OnFire achievement.
				if(InputManager.instance.isCompAIEnabled)
				{
					FacebookManager.Instance.FBAnalyticsGameWin("Win","Game Win");
					redWins.SetActive(false);
					blueWins.SetActive(false);
					youLose.SetActive(false);
					youWin.SetActive(true);
					gameOverMenu.SetCoinsWon(5);
					SoundManager.instance.PlaySound(8); 
					SoundManager.instance.PlaySound(2);

					PlayerPrefs.SetInt("lifeMatchesWonAgainstAI",PlayerPrefs.GetInt("lifeMatchesWonAgainstAI",0)+1);
					if(PlayerPrefs.GetInt("Achievement_OnFire",0)==0){
						PlayerPrefs.SetInt("Achievement_OnFire",1);
					}
					PlayerPrefs.Save();
				}
				else
				{
					redWins.SetActive(false);
					blueWins.SetActive(true);
					youLose.SetActive(false);
					youWin.SetActive(false);
					gameOverMenu.SetCoinsWon(5);
					SoundManager.instance.PlaySound(2);

					if(PlayerPrefs.GetInt("Achievement_GoodSport",0)==0){
						PlayerPrefs.SetInt("Achievement_GoodSport",1);
						PlayerPrefs.Save();
					}

				}
			}
		}
	}

	/// <summary>
	/// Ends the match as a loss from outside the goal logic, as the timer does on close; time stays
	/// at 0.2 scale behind the panel.
	/// </summary>
	public void LoseGame()
	{
		FacebookManager.Instance.FBAnalyticsGameLose("Loose","Game Loose");
		Time.timeScale = 0.2f;
		game = false;
		gameOverMenu.gameObject.SetActive(true);
		redWins.SetActive(false);
		blueWins.SetActive(false);
		youLose.SetActive(true);
		youWin.SetActive(false);
		gameOverMenu.SetCoinsWon(0);
	}

	/// <summary>
	/// Old players are destroyed first because StartGame spawns a fresh set and overwrites the
	/// references.
	/// </summary>
	public void StartNewGame()
	{
		DestroyAllPlayers();
		StartGame();
	}

	IEnumerator StartGameDelayed()
	{
		// The wait counts scaled time, which a goal has set to 0.2, before normal speed returns
		// for the new round.
		GetComponent<CameraZoomIn>().StartZoomIn(footBall.transform.position);
		yield return new WaitForSeconds(1f);
		Time.timeScale = 1f;
		StartNewGame();
	}

	public void StartGame()
	{
		HandleBG.ChangeBG();
		// Either side on 4 means the next goal can end the match, so a sound plays and recording
		// starts.
		if(rightPlayerScore == 4 || leftPlayerScore == 4){
			SoundManager.instance.PlaySound(9);
		}
		game = true;
		Time.timeScale = 1f;
		LoadNewPlayers();
		AssignValues();
		if(leftPlayerScore == 4 || rightPlayerScore == 4){
			GetComponent<MyEveryplayHelperClass>().StartMyRecording();
		}
	}

	void AssignValues()
	{
		// Forwards and defenders differ here only by jump force and, below, by x position.
		leftForward.GetComponent<LeftPlayer>().SetJumpForce(forwardPushForce);
		leftDefender.GetComponent<LeftPlayer>().SetJumpForce(defenderPushForce);
		rightForward.GetComponent<RightPlayer>().SetJumpForce(forwardPushForce);
		rightDefender.GetComponent<RightPlayer>().SetJumpForce(defenderPushForce);
		footBall.transform.rotation =	Quaternion.identity;
		// winner true drops the ball over the right half: with forwardX 5 it starts at (2.5, 7).
		if(winner)
		{
			footBall.transform.position = new Vector3	(forwardX/2,7f,0f);
		}
		else
		{
			footBall.transform.position = new Vector3(-forwardX/2,7f,0f);
		}
		// Clearing both velocities stops the ball carrying motion from the last round.
		footBall.transform.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		footBall.transform.GetComponent<Rigidbody2D>().angularVelocity = 0f;
		// Sides mirror around x=0: with defaults, left players sit at -5 and -13, right at 5 and
		// 13.
		leftForward.transform.position =	new Vector3(-forwardX,0f,0f);
		leftDefender.transform.position =	new Vector3(-defenderX,0f,0f);
		rightForward.transform.position =	new Vector3(forwardX,0f,0f);
		rightDefender.transform.position =	new Vector3(defenderX,0f,0f);

		// Computer mode lowers the left forward to 85% of forwardPushForce, 12.75 with the default
		// 15, replacing the value set above.
		if(InputManager.instance.isCompAIEnabled)
		{
			leftForward.GetComponent<LeftPlayer>().SetJumpForce(forwardPushForce*0.85f);
		}
		// Runs last so clothes go onto the newly spawned players.
		GetComponent<ClothingManager>().AssignClothes();

	}

	void LoadNewPlayers()
	{
		leftForward = Instantiate(Resources.Load("LeftForward",typeof(GameObject))) as GameObject;
		leftDefender = Instantiate(Resources.Load("LeftForward",typeof(GameObject))) as GameObject;
		rightForward = Instantiate(Resources.Load("RightForward",typeof(GameObject))) as GameObject;
		rightDefender = Instantiate(Resources.Load("RightForward",typeof(GameObject))) as GameObject;
	}

	public void DestroyAllPlayers()
	{
		game = false;
		// Unity's null check skips references already destroyed or never set.
		if(leftForward)
		{
			Destroy(leftForward);
		}
		if(leftDefender)
		{
			Destroy(leftDefender);
		}
		if(rightForward)
		{
			Destroy(rightForward);
		}
		if(rightDefender)
		{
			Destroy(rightDefender);
		}
	}

	public void ResetScores()
	{
		leftPlayerScore = 0;
		rightPlayerScore = 0;
	}

	void OnDisable()
	{
		Time.timeScale = 1f; //cause variables are static you have it call this on disable so that other scenes don't accidentally inherit Time.timeScale in Update().
	}

	IEnumerator ActiveAllSounds(){
		yield return new WaitForSeconds(0.75f);
		// Needs mySounds to hold at least 16 entries, or indexing throws.
		for(int i = 0;i<16;i++){
			mySounds[i].SetActive(true);
		}
		// Integer Random.Range excludes the max, so this plays sound 10 or 11.
		SoundManager.instance.PlaySound(10+Random.Range(0,2));
	}
	public void DeActivateAllSounds(){
		for(int a = 0;a< 16;a++){
			mySounds[a].SetActive(false);
		}
	}
}
