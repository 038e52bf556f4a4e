using UnityEngine;

/// <summary>
/// The two play buttons, left (red) and right (blue); against the computer the left side is played by it.
/// </summary>
public class InputManager : MonoBehaviour 
{
	public static InputManager instance;
	[HideInInspector]
	public bool isCompAIEnabled;
	bool redPressed;
	bool bluePressed;

	void Awake()
	{
		instance = this;
		isCompAIEnabled = PlayerPrefs.GetInt("GamePlayMode",0) == 1;
	}

	// Called by the left play button on press and on release.
	public void OnRedButton(bool pressed)
	{
		redPressed = pressed;
	}

	// Called by the right play button on press and on release.
	public void OnBlueButton(bool pressed)
	{
		bluePressed = pressed;
	}

	public bool GetBlueInput()
	{
		return bluePressed;
	}

	/// <summary>
	/// Against the computer, its button is held while the ball is on the left half.
	/// </summary>
	public bool GetRedInput()
	{
		if(isCompAIEnabled)
		{
			return LocalGameManager.instance.footBall.transform.position.x < 0;
		}
		return redPressed;
	}
}
