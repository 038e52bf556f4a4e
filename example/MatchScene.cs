// The match scene as the Unity scene holds it, with blank placeholder sprites; the example and the tests
// build this same one.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every object in the scene is made through Child, and every reference a behaviour reads is set
/// here by hand before any frame runs.
/// </summary>
public static class MatchScene
{
	// The pop-ups, panels and result objects that the example's show reports while they are showing.
	public static readonly string[] Screens =
	{
		"Menu", "StorePanel", "RateUsPanel", "RemoveAdsPanel", "SPPanel", "RemoveAdsPanel/ProgressCircle", "SPPanel/ProgressCircle", "TimeOverPopUp",
		"GameOverMenu", "RedWins", "BlueWins", "YouWin", "YouLose", "Introduction", "LeftPlayButton",
	};

	/// <summary>
	/// ClearScene runs first, so a second call, as the tests make, does not leave old objects,
	/// prefabs, coroutines, time or scene request behind it.
	/// </summary>
	public static void Build()
	{
		EngineLoop.ClearScene();
		GameData gameData = Add<GameData>("GameData");
		gameData.packageURL = "https://store.example.com/football";

		// The ball, zoom, clothing and recording behaviours all sit on the game manager's one
		// object beside LocalGameManager.
		LocalGameManager game = Add<LocalGameManager>("GameManager");
		GameObject manager = game.gameObject;
		manager.AddComponent<BallManager>();
		CameraZoomIn zoom = manager.AddComponent<CameraZoomIn>();
		// Each side's sprites are blanks carrying only a name, which is all AssignClothes hands on
		// to the players.
		ClothingManager clothes = manager.AddComponent<ClothingManager>();
		(clothes.leftHead, clothes.leftBody, clothes.leftArm, clothes.leftLeg) = (Blank("LeftHead"), Blank("LeftBody"), Blank("LeftArm"), Blank("LeftLeg"));
		(clothes.rightHead, clothes.rightBody, clothes.rightArm, clothes.rightLeg) = (Blank("RightHead"), Blank("RightBody"), Blank("RightArm"), Blank("RightLeg"));
		manager.AddComponent<MyEveryplayHelperClass>();
		Add<InputManager>("InputManager");
		SoundManager sound = Add<SoundManager>("SoundManager");
		// There are twelve sources, each on its own child named Sound0 to Sound11, so PlaySound(3)
		// plays the source on Sound3, and Play prints that name.
		sound.sounds = new AudioSource[12];
		for (int i = 0; i < sound.sounds.Length; i++)
		{
			sound.sounds[i] = Add<AudioSource>("Sound" + i, sound.gameObject);
		}
		Add<CoinManager>("CoinManager");
		Add<StoreHandler>("StoreHandler");

		StoreManager store = Add<StoreManager>("StoreManager");
		// StorePanel starts inactive, and Crate and FullVersion are its children, so they count as
		// active in the hierarchy only while the panel is on.
		store.store = Child("StorePanel", store.gameObject, false);
		store.Crate = Add<Image>("Crate", store.store).gameObject;
		store.FullVersion = Add<Image>("FullVersion", store.store).gameObject;
		store.CoinsCrateFREE = Blank("CoinsCrateFREE");
		store.CoinsCratePRO = Blank("CoinsCratePRO");
		store.FullVersionFREE = Blank("FullVersionFREE");
		store.FullVersionPRO = Blank("FullVersionPRO");
		TimerGameController timer = Add<TimerGameController>("TimerGameController");
		timer.gameManager = game;
		// The objects are named Minutes, SecondsTens and SecondsUnits while the fields are
		// hourText, minTensText and minUnitsText; show prints each text under its object's name.
		timer.hourText = Add<Text>("Minutes", timer.gameObject);
		timer.minTensText = Add<Text>("SecondsTens", timer.gameObject);
		timer.minUnitsText = Add<Text>("SecondsUnits", timer.gameObject);
		timer.timeOverPopUp = Child("TimeOverPopUp", timer.gameObject, false);
		timer.CoinStore = store;
		timer.totalTime = 60;
		game.gameTimer = timer;

		// Both scores start with the text "0".
		game.redScore = Score("RedScore");
		game.blueScore = Score("BlueScore");
		// The result objects are inactive roots, so show lists them among the Screens only once
		// something turns them on.
		game.redWins = Child("RedWins", null, false);
		game.blueWins = Child("BlueWins", null, false);
		game.youWin = Child("YouWin", null, false);
		game.youLose = Child("YouLose", null, false);
		// CoinsWon is added under the menu before the menu is turned off, so the text object
		// exists but is inactive in the hierarchy.
		game.gameOverMenu = Add<GameOverUIManager>("GameOverMenu");
		game.gameOverMenu.coinsWonText = Add<Text>("CoinsWon", game.gameOverMenu.gameObject);
		game.gameOverMenu.gameObject.SetActive(false);
		game.introduction = Add<Animator>("Introduction");
		game.redPointer = Child("RedPointer");
		game.redPointer2 = Child("RedPointer2");
		// These sixteen inactive roots, MySound0 to MySound15, hold no AudioSource.
		game.mySounds = new GameObject[16];
		for (int i = 0; i < game.mySounds.Length; i++)
		{
			game.mySounds[i] = Child("MySound" + i, null, false);
		}
		game.HandleBG = Add<HandleBackgrounds>("Backgrounds");
		// Only Background0 starts active, which matches HandleBackgrounds starting at index 0;
		// ChangeBG then turns on 1, then 2, then 0 again.
		game.HandleBG.backgrounds = new[] { Child("Background0", game.HandleBG.gameObject), Child("Background1", game.HandleBG.gameObject, false), Child("Background2", game.HandleBG.gameObject, false) };
		// CameraZoomIn halves this size of 10 to 5 and moves to the target's x and y, keeping z at
		// -10, for one second.
		zoom.mainCamera = Add<Camera>("Camera");
		zoom.mainCamera.orthographicSize = 10f;
		zoom.mainCamera.transform.position = new Vector3(0f, 0f, -10f);
		game.footBall = Add<Rigidbody2D>("Ball").gameObject;
		// The ball starts at x 0, and against the computer GetRedInput tests x < 0, so at the
		// start the computer's button is not held.
		game.footBall.transform.position = new Vector3(0f, 7f, 0f);
		// LeftPlayer_BackLeg jumps only off an object with this Ground tag.
		Child("Ground").tag = "Ground";

		Child("Menu");
		Add<SimpleGameButtons>("SimpleGameButtons").leftPlayButton = Child("LeftPlayButton");
		Add<RateUsPopUp>("RateUsPopUp").store = Child("RateUsPanel", null, false);
		RemoveAdsPopUp removeAds = Add<RemoveAdsPopUp>("RemoveAdsPopUp");
		removeAds.store = Child("RemoveAdsPanel", null, false);
		// Both pop-ups have a child named ProgressCircle, so Screens tells them apart by the paths
		// RemoveAdsPanel/ProgressCircle and SPPanel/ProgressCircle.
		removeAds.ProgressCircle = Child("ProgressCircle", removeAds.store, false);
		SP_Popup fullVersion = Add<SP_Popup>("SP_Popup");
		fullVersion.store = Child("SPPanel", null, false);
		fullVersion.ProgressCircle = Child("ProgressCircle", fullVersion.store, false);

		// Register takes each player tree out of the running scene and keeps it under its path for
		// Resources.Load, so these originals take no part in frames.
		Resources.Register("LeftForward", Player("LeftForward", true));
		Resources.Register("RightForward", Player("RightForward", false));
		BuildMouseFigure();
	}

	/// <summary>
	/// This builds one player tree: a body with a sprite and a rigid body, a Head, two arm and two
	/// leg sprites, and BackLeg and FrontLeg objects for physics. The left flag picks the left or
	/// right scripts.
	/// </summary>
	static GameObject Player(string name, bool left)
	{
		GameObject body = Child(name);
		body.AddComponent<SpriteRenderer>();
		body.AddComponent<Rigidbody2D>();
		SpriteRenderer head = Add<SpriteRenderer>("Head", body);
		head.gameObject.AddComponent<Rigidbody2D>();
		head.gameObject.AddComponent<PlayerHead>();
		// The tuple is ordered head, left arm, right arm, left leg, right leg, matching the
		// assignments below; a change to either order puts sprites on the wrong parts.
		var parts = (head, Add<SpriteRenderer>("LeftArm", body), Add<SpriteRenderer>("RightArm", body), Add<SpriteRenderer>("LeftLeg", body), Add<SpriteRenderer>("RightLeg", body));
		GameObject backLeg = Add<Rigidbody2D>("BackLeg", body).gameObject;
		GameObject frontLeg = Add<Rigidbody2D>("FrontLeg", body).gameObject;
		if (left)
		{
			LeftPlayer player = body.AddComponent<LeftPlayer>();
			// The backLeg field must be set here, because SetJumpForce writes through it.
			player.backLeg = backLeg.AddComponent<LeftPlayer_BackLeg>();
			frontLeg.AddComponent<LeftPlayer_FrontLeg>();
			(player.headObject, player.leftArm, player.rightArm, player.leftLeg, player.rightLeg) = parts;
		}
		else
		{
			RightPlayer player = body.AddComponent<RightPlayer>();
			player.backLeg = backLeg.AddComponent<RightPlayer_BackLeg>();
			// The right side alone gets a Foot child under BackLeg, which points back at the
			// back-leg script.
			Add<RightPlayer_BackLegsub>("Foot", backLeg).backLeg = player.backLeg;
			frontLeg.AddComponent<RightPlayer_FrontLeg>();
			(player.headObject, player.leftArm, player.rightArm, player.leftLeg, player.rightLeg) = parts;
		}
		return body;
	}

	// The mouse-driven figure of BackLeg, FrontLeg and HeadForce, beside the match.
	static void BuildMouseFigure()
	{
		GameObject figure = Child("Figure");
		figure.AddComponent<Rigidbody2D>();
		BackLeg backLeg = Add<BackLeg>("BackLeg", figure);
		FrontLeg frontLeg = Add<FrontLeg>("FrontLeg", figure);
		frontLeg.gameObject.AddComponent<Rigidbody2D>();
		// The rigid body FrontLeg reads is the one added to the BackLeg object here, so BackLeg
		// gets it through AddComponent rather than through Add.
		frontLeg.backLegRigidBody2D = backLeg.gameObject.AddComponent<Rigidbody2D>();
		backLeg.headForce = Add<HeadForce>("Head", figure);
		backLeg.headForce.maxForce = new Vector2(0f, 10f);
		// The ConstantForce2D starts disabled, so each step adds none of its force to the head
		// until something enables it.
		backLeg.headForce.gameObject.AddComponent<ConstantForce2D>().enabled = false;
		backLeg.headForce.gameObject.AddComponent<Rigidbody2D>();
		// The figure's Stand tag sits on its own root object.
		Child("Stand").tag = "Stand";
	}

	static Text Score(string name)
	{
		Text score = Add<Text>(name);
		score.text = "0";
		return score;
	}

	static Sprite Blank(string name) => new Sprite { name = name };

	/// <summary>
	/// Add always makes a new object, so two Adds never share one; a further component on the same
	/// object goes through AddComponent.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null) where T : Component, new() => Child(name, parent).AddComponent<T>();

	/// <summary>
	/// With a null parent the object stays at the root; an inactive object also hides everything
	/// later put under it, through activeInHierarchy.
	/// </summary>
	static GameObject Child(string name, GameObject parent = null, bool active = true)
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent == null ? null : parent.transform);
		child.SetActive(active);
		return child;
	}
}
