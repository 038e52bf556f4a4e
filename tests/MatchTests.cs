using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds the example's scene and drives it as the example does.
public class MatchTests
{
	const float Frame = 1f / 60f;
	/// <summary>
	/// Console output is process-wide, so capturing it works only because tests run one at a time.
	/// </summary>
	readonly StringWriter console = new StringWriter();

	public MatchTests()
	{
		Console.SetOut(console);
	}

	static LocalGameManager Game => LocalGameManager.instance;

	static string Clock => Text("Minutes") + Text("SecondsTens") + Text("SecondsUnits");

	static void Load(int mode, Action setUp = null)
	{
		// Prefs are wiped so coins and achievements from an earlier test don't carry over. The
		// mode is set before the build so that the scene can read it.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("GamePlayMode", mode);
		MatchScene.Build();
		// Runs before the first frame, so any value it changes is in place when that frame runs.
		setUp?.Invoke();
		EngineLoop.Step(Frame);
	}

	static void Kickoff(int mode, Action setUp = null)
	{
		Load(mode, setUp);
		Tap();
	}

	static void Tap()
	{
		// The button is held for exactly one frame.
		Input.SetMouseButton(true);
		EngineLoop.Step(Frame);
		Input.SetMouseButton(false);
	}

	static void Wait(float seconds)
	{
		// Rounding keeps float error such as 23.9999 or 24.0001 from adding or dropping a frame:
		// 0.4 s is 24 frames.
		for (int frame = 0; frame < Math.Round(seconds / Frame); frame++)
		{
			EngineLoop.Step(Frame);
		}
	}

	static GameObject Find(string path) => GameObject.Find(path);

	static string Text(string path) => Find(path).GetComponent<Text>().text;

	/// <summary>
	/// A missing object counts as not showing.
	/// </summary>
	static bool Showing(string path) => Find(path)?.activeInHierarchy == true;

	static void PutBall(float x, float y)
	{
		Game.footBall.transform.position = new Vector3(x, y, 0f);
		EngineLoop.Step(Frame);
	}

	static Rigidbody2D Body(string path) => Find(path).GetComponent<Rigidbody2D>();

	/// <summary>
	/// Sends the collision message directly, with no physics involved. The default phase is Stay.
	/// </summary>
	static void Touch(string path, string other, string phase = "Stay") => Find(path).SendMessage("OnCollision" + phase + "2D", new Collision2D(Find(other)));

	[Fact]
	public void FirstTapStartsTheClockRemovesTheIntroductionAndPlacesThePlayers()
	{
		Load(2);
		Wait(1f);
		Assert.Equal("", Clock);
		Assert.Null(Find("Ball"));
		Assert.Same(Game.footBall, Find("Ball(Clone)"));
		Tap();
		Wait(1.5f);
		// Minute, tens and units digits: "058" reads 0:58.
		Assert.Equal("058", Clock);
		Assert.Null(Find("Introduction"));
		Assert.Null(Find("RedPointer"));
		Assert.Null(Find("RedPointer2"));
		GameObject[] players = { Game.leftDefender, Game.leftForward, Game.rightForward, Game.rightDefender };
		Assert.Equal(new[] { -13f, -5f, 5f, 13f }, players.Select(p => p.transform.position.x));
		Assert.Equal(new Vector3(2.5f, 7f, 0f), Game.footBall.transform.position);
		Assert.Equal("LeftBody", Game.leftDefender.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("RightHead", Game.rightForward.GetComponent<RightPlayer>().headObject.sprite.name);
		Assert.Equal(new[] { "Background1" }, new[] { "Background0", "Background1", "Background2" }.Where(Showing));
	}

	[Theory]
	[InlineData(17f, 1f, "1", "0", 2.5f)]
	[InlineData(-17f, 1f, "0", "1", -2.5f)]
	[InlineData(17f, 8f, "0", "0", -2.5f)]
	public void GoalsCountUnderTheBarAndTheWinnerKicksOff(float x, float y, string red, string blue, float kickoffX)
	{
		// A ball below y = 7 is under the bar. A goal slows time to 0.2 and holds the restart for
		// 5 s; a miss restarts after 1 s. The two waits straddle that delay by 0.2 s on each side.
		Kickoff(2);
		GameObject forward = Game.rightForward;
		Camera camera = Find("Camera").GetComponent<Camera>();
		PutBall(x, y);
		bool scored = y < 7f;
		float delay = scored ? 5f : 1f;
		Assert.Equal(red, Text("RedScore"));
		Assert.Equal(blue, Text("BlueScore"));
		Assert.Equal(scored ? 0.2f : 1f, Time.timeScale);
		Assert.Equal(scored, console.ToString().Contains("Playing Sound3"));
		Assert.Equal(5f, camera.orthographicSize);
		Wait(delay - 0.2f);
		Assert.Equal(x, Game.footBall.transform.position.x);
		Wait(0.4f);
		Assert.Equal(new Vector3(kickoffX, 7f, 0f), Game.footBall.transform.position);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(10f, camera.orthographicSize);
		// The restart replaces the forward, so the old reference now tests as destroyed.
		Assert.False(forward);
	}

	[Theory]
	[InlineData(2, 17f, "RedWins", 5, "Achievement_GoodSport")]
	[InlineData(2, -17f, "BlueWins", 5, "Achievement_GoodSport")]
	[InlineData(1, 17f, "YouLose", 0, null)]
	[InlineData(1, -17f, "YouWin", 5, "Achievement_OnFire")]
	public void FiveGoalsEndTheMatch(int mode, float x, string result, int coins, string achievement)
	{
		Kickoff(mode);
		// Set after Load wiped the prefs. The check below expects this coin plus the winnings.
		PlayerPrefs.SetInt("Coins", 1);
		for (int goal = 0; goal < 5; goal++)
		{
			PutBall(x, 1f);
			// 5.5 s clears the 5 s restart after each goal.
			Wait(5.5f);
		}
		// In mode 1 a ball at x = -17 is the human's goal, so five of them win; losing pays no
		// coins.
		bool wonAgainstComputer = mode == 1 && x < 0;
		Assert.True(Showing("GameOverMenu"));
		Assert.Equal(new[] { result }, new[] { "RedWins", "BlueWins", "YouWin", "YouLose" }.Where(Showing));
		Assert.Equal(coins.ToString(), Text("CoinsWon"));
		Assert.Equal(coins + 1, PlayerPrefs.GetInt("Coins"));
		Assert.True(achievement == null || PlayerPrefs.GetInt(achievement) == 1);
		Assert.Equal(wonAgainstComputer ? 1 : 0, PlayerPrefs.GetInt("lifeMatchesWonAgainstAI"));
		Assert.Equal(wonAgainstComputer ? 5 : 0, PlayerPrefs.GetInt("lifeGoalsAgainstAI"));
	}

	static void RunTheClockOut(int coins)
	{
		// With one second on the clock, the 1.1 s wait runs it out.
		Kickoff(2, () => UnityEngine.Object.FindObjectOfType<TimerGameController>().totalTime = 1f);
		PlayerPrefs.SetInt("Coins", coins);
		Wait(1.1f);
	}

	[Fact]
	public void ClockRunsOutIntoTheTimeOverPopUpAndClosingItLoses()
	{
		RunTheClockOut(0);
		Assert.Equal("000", Clock);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Showing("TimeOverPopUp"));
		Find("TimerGameController").SendMessage("OnCloseTimeOverPopUp");
		Assert.False(Showing("TimeOverPopUp"));
		Assert.True(Showing("GameOverMenu"));
		Assert.True(Showing("YouLose"));
	}

	[Theory]
	[InlineData("OnTryPurchaseTimeFromCoins", 7, 2, "025", "023")]
	[InlineData("OnTryPurchaseTimeFromCoins", 4, 4, "000", "000")]
	[InlineData("OnStartVideoAdCalled", 0, 0, "015", "013")]
	public void MoreTimeForCoinsOrForAVideo(string button, int coins, int coinsLeft, string clock, string clockLater)
	{
		RunTheClockOut(coins);
		Find("TimerGameController").SendMessage(button);
		bool extended = clock != "000";
		Assert.Equal(clock, Clock);
		Assert.Equal(coinsLeft, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(!extended, Showing("TimeOverPopUp"));
		Assert.Equal(!extended, Showing("StorePanel"));
		Wait(1.1f);
		Assert.Equal(clockLater, Clock);
		// Closing the store shows an ad, but not when the clock opened it.
		Find("StoreManager").SendMessage("DisableStoreManager");
		Assert.Equal(extended, console.ToString().Contains("interstitial"));
		// Opened from the menu, the store returns to the menu on close.
		Find("StoreManager").SendMessage("EnableStoreManager", Find("Menu"));
		Find("StoreManager").SendMessage("DisableStoreManager");
		Assert.True(Showing("Menu"));
	}

	static void Press(int mode, bool left, bool pressed)
	{
		// Mode 1 has no buttons: the ball at x = -1 acts as a press and at x = 1 as a release.
		if (mode == 1)
		{
			Game.footBall.transform.position = new Vector3(pressed ? -1f : 1f, 7f, 0f);
		}
		else
		{
			Find("InputManager").SendMessage(left ? "OnRedButton" : "OnBlueButton", pressed);
		}
	}

	/// <summary>
	/// 38.25 is 0.85 of the 45 jump in mode 2.
	/// </summary>
	[Theory]
	[InlineData(2, false, 45f)]
	[InlineData(2, true, 45f)]
	[InlineData(1, true, 38.25f)]
	public void PlayersJumpOncePerPressAndKick(int mode, bool left, float jump)
	{
		Kickoff(mode);
		string player = left ? "LeftForward(Clone)" : "RightForward(Clone)";
		Rigidbody2D body = Body(player);
		Rigidbody2D leg = Body(player + "/FrontLeg");
		Press(mode, left, true);
		// Landing on the stand gives no jump; only the ground does.
		Touch(player + "/BackLeg", "Stand", "Enter");
		Assert.Equal(0f, body.velocity.y);
		Touch(player + "/BackLeg", "Ground", "Enter");
		Assert.Equal(jump, body.velocity.y, 3);
		body.velocity = Vector2.zero;
		// A second contact under the same press gives no jump; the player must release and press
		// again.
		Touch(player + "/BackLeg", "Ground");
		Assert.Equal(0f, body.velocity.y);
		Press(mode, left, false);
		EngineLoop.Step(Frame);
		Press(mode, left, true);
		// For the right player the foot also counts as touching the ground.
		Touch(player + (left ? "/BackLeg" : "/BackLeg/Foot"), "Ground");
		Assert.Equal(jump, body.velocity.y, 3);

		float kick = left ? 100f : -100f;
		EngineLoop.Step(Frame);
		Assert.Equal(kick, leg.angularVelocity);
		// The body turns against the kick at 5%: a kick of 100 gives -5.
		Assert.Equal(-kick * 0.05f, body.angularVelocity, 3);
		Wait(1f);
		Assert.Equal(0f, leg.angularVelocity);
		// The leg stops inside its window: 80–85° on the left, 275–280° on the right.
		Assert.InRange(leg.transform.localEulerAngles.z, left ? 80f : 275f, left ? 85f : 280f);
		Press(mode, left, false);
		EngineLoop.Step(Frame);
		// On release the leg swings back at a quarter of the kick speed: -25 or 25.
		Assert.Equal(kick * -0.25f, leg.angularVelocity);
	}

	[Fact]
	public void FrontLegKicksWhileHeldInItsWindowAndReturnsWhenReleased()
	{
		Load(2);
		Rigidbody2D front = Body("Figure/FrontLeg");
		Rigidbody2D back = Body("Figure/BackLeg");
		Input.SetMouseButton(true);
		EngineLoop.Step(Frame);
		Assert.Equal(50f * Frame, front.velocity.x, 4);
		Assert.Equal(-50f * Frame, back.velocity.x, 4);
		front.velocity = back.velocity = Vector2.zero;
		// At 90° the front leg is outside its kick window, so the next frame adds nothing.
		front.transform.localEulerAngles = new Vector3(0f, 0f, 90f);
		EngineLoop.Step(Frame);
		Assert.Equal(Vector2.zero, front.velocity);
		Input.SetMouseButton(false);
		EngineLoop.Step(Frame);
		Assert.Equal(-5f * Frame, front.velocity.y, 4);
		Assert.Equal(5f * Frame, back.velocity.y, 4);
	}

	[Fact]
	public void BackLegOnTheStandTurnsOnAHeadForceThatGrowsWithTheTiltAndPushesOffWhileHeld()
	{
		Load(2);
		ConstantForce2D headForce = Find("Figure/Head").GetComponent<ConstantForce2D>();
		Rigidbody2D figure = Body("Figure");
		Touch("Figure/BackLeg", "Ground", "Enter");
		Assert.False(headForce.enabled);
		Touch("Figure/BackLeg", "Stand", "Enter");
		Assert.True(headForce.enabled);
		// Upright the head force is 10; tilted 90° it is 20.
		Assert.Equal(10f, headForce.force.y, 4);
		headForce.transform.localEulerAngles = new Vector3(0f, 0f, 90f);
		EngineLoop.Step(Frame);
		Assert.Equal(20f, headForce.force.y, 4);
		Assert.Equal(20f * Frame, headForce.GetComponent<Rigidbody2D>().velocity.y, 4);
		Touch("Figure/BackLeg", "Stand");
		// Staying on the stand pushes off only while the button is held.
		Assert.Equal(Vector2.zero, figure.velocity);
		Input.SetMouseButton(true);
		Touch("Figure/BackLeg", "Stand");
		Assert.Equal(10f, figure.velocity.y, 4);
		Touch("Figure/BackLeg", "Stand", "Exit");
		Assert.False(headForce.enabled);
	}

	[Theory]
	[InlineData(10f, 1f)]
	[InlineData(350f, -1f)]
	public void PlayerHeadPushesTheHeadBackUprightOnceEnabled(float tilt, float side)
	{
		Kickoff(2);
		GameObject head = Find("RightForward(Clone)/Head");
		Rigidbody2D headBody = head.GetComponent<Rigidbody2D>();
		// Tilting the parent to 10° pushes the head toward +x. At 350°, which is -10°, it pushes
		// toward -x.
		head.transform.parent.localEulerAngles = new Vector3(0f, 0f, tilt);
		EngineLoop.Step(Frame);
		Assert.Equal(Vector2.zero, headBody.velocity);
		head.SendMessage("EnableHeadForce");
		EngineLoop.Step(Frame);
		Assert.True(side * headBody.velocity.x > 0f);
		Assert.True(headBody.velocity.y > 0f);
	}

	[Theory]
	[InlineData(1, false, null)]
	[InlineData(2, true, null)]
	[InlineData(0, false, "MainMenu")]
	public void GameModeShowsTheLeftSideOrGoesToTheMenuAsTheBackButtonDoes(int mode, bool leftSideShown, string scene)
	{
		Load(mode);
		// Mode 0 sends the game to the main menu as soon as it loads.
		Assert.Equal(scene, SceneManager.requestedScene);
		Assert.Equal(leftSideShown, Showing("LeftPlayButton"));
		Assert.Equal(leftSideShown, Showing("RedPointer2"));
		// Skipped when the object is absent, so only the scene request is checked.
		Find("SimpleGameButtons")?.SendMessage("OnBackButtonClick");
		Assert.Equal("MainMenu", SceneManager.requestedScene);
	}

	[Theory]
	[InlineData(false, "CoinsCrateFREE", "FullVersionFREE")]
	[InlineData(true, "CoinsCratePRO", "FullVersionPRO")]
	public void StoreShowsTheProOrTheFreeSprites(bool pro, string crate, string fullVersion)
	{
		// Set before the first frame, so the store sees it when it picks its sprites.
		Load(2, () => UnityEngine.Object.FindObjectOfType<GameData>().isProVersion = pro);
		Assert.Equal(crate, Find("Crate").GetComponent<Image>().sprite.name);
		Assert.Equal(fullVersion, Find("FullVersion").GetComponent<Image>().sprite.name);
	}

	[Theory]
	[InlineData("StoreManager", "StorePanel")]
	[InlineData("RateUsPopUp", "RateUsPanel")]
	[InlineData("RemoveAdsPopUp", "RemoveAdsPanel")]
	[InlineData("SP_Popup", "SPPanel")]
	public void PopUpsHideTheMenuWhileOpenAndShowAnAdOnClose(string popUp, string panel)
	{
		Load(2);
		Find(popUp).SendMessage("EnableStoreManager", Find("Menu"));
		Assert.True(Showing(panel));
		Assert.False(Showing("Menu"));
		Find(popUp).SendMessage("DisableStoreManager");
		Assert.False(Showing(panel));
		Assert.True(Showing("Menu"));
		Assert.Contains("interstitial", console.ToString());
	}

	[Theory]
	[InlineData("StoreManager", "OnCratePurchase", "product 26 refused")]
	[InlineData("StoreManager", "OnRestore", "no purchase to restore")]
	[InlineData("RemoveAdsPopUp", "OnMakePurchase", "product 1 refused")]
	[InlineData("SP_Popup", "OnMakePurchase", "product 27 refused")]
	public void PurchasesReachTheBillingStandInAndAreRefused(string popUp, string button, string answer)
	{
		Load(2);
		Find(popUp).SendMessage(button);
		Assert.Contains(answer, console.ToString());
		// A refused purchase grants no coins.
		Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void RatingOpensTheStoreAddressAndRemembersIt()
	{
		Load(2);
		Find("RateUsPopUp").SendMessage("EnableStoreManager", Find("Menu"));
		Find("RateUsPopUp").SendMessage("OnRateUs");
		Assert.Contains("Opening https://store.example.com/football", console.ToString());
		Assert.Equal("true", PlayerPrefs.GetString(SharedPreferences.rateUs));
		Assert.True(Showing("Menu"));
	}
}
