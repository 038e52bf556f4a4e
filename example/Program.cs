// Does the engine's part for the match scene: builds it, runs frames of 1/60 s and passes on the commands
// read from standard input (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Each step is 1/60 s of real time, and wait counts in whole steps of this size.
	/// </summary>
	const float Frame = 1f / 60f;

	const string Help = "Commands: wait S | tap | hold | release | ball X Y | send PATH METHOD [ARG] | touch PATH OTHER enter|stay|exit | show [PATH]";

	static void Main(string[] args)
	{
		// Stands in for the main menu, which chooses the game mode.
		if (args.Length > 0)
		{
			// GamePlayMode is saved before the first step because InputManager reads it in Awake;
			// 1 makes the computer play the left side.
			PlayerPrefs.SetInt("GamePlayMode", int.Parse(args[0]));
			PlayerPrefs.Save();
		}
		MatchScene.Build();
		// One frame runs before any command, so every active behaviour has had its Awake and Start
		// by then.
		EngineLoop.Step(Frame);
		string line;
		// The loop ends at end of input or once a scene load has been asked for, whose EndFrame
		// has already destroyed the scene.
		while (SceneManager.requestedScene == null && (line = Console.ReadLine()) != null)
		{
			try
			{
				Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			}
			catch (Exception e)
			{
				// A bad command prints only its exception message, and reading goes on.
				Console.WriteLine(e.Message);
			}
		}
		Console.WriteLine(SceneManager.requestedScene == null ? "End of input." : "Scene change asked for: " + SceneManager.requestedScene);
	}

	static void Run(string[] words)
	{
		switch (words.Length == 0 ? "" : words[0])
		{
			case "wait":
				// Half a frame of slack rounds to whole frames: wait 1 gives 60 steps, and wait
				// 0.02 gives one step, because 0.0167 is not below 0.02 - 0.0083.
				for (float waited = 0f; waited < Number(words[1]) - Frame / 2; waited += Frame)
				{
					EngineLoop.Step(Frame);
				}
				break;
			case "tap":
				// The press lasts exactly one frame, so GetMouseButtonDown is true only in it,
				// unless the button was already held; the release then takes effect without a
				// step.
				Input.SetMouseButton(true);
				EngineLoop.Step(Frame);
				Input.SetMouseButton(false);
				break;
			case "hold":
			case "release":
				// hold and release change only the button and run no frame.
				Input.SetMouseButton(words[0] == "hold");
				break;
			case "ball":
				LocalGameManager.instance.footBall.transform.position = new Vector3(Number(words[1]), Number(words[2]), 0f);
				break;
			case "send":
				if (words.Length > 3)
				{
					Find(words[1]).SendMessage(words[2], Argument(words[3]));
				}
				else
				{
					Find(words[1]).SendMessage(words[2]);
				}
				break;
			case "touch":
				// The third word becomes the message name, so enter gives OnCollisionEnter2D, and
				// its Collision2D reports OTHER as gameObject.
				Find(words[1]).SendMessage("OnCollision" + char.ToUpper(words[3][0]) + words[3].Substring(1) + "2D", new Collision2D(Find(words[2])));
				break;
			case "show":
				if (words.Length > 1)
				{
					Show(Find(words[1]));
				}
				else
				{
					Show();
				}
				break;
			default:
				Console.WriteLine(Help);
				break;
		}
	}

	static void Show()
	{
		foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
		{
			Console.WriteLine(text.gameObject.name + ": " + text.text);
		}
		Console.WriteLine("Showing: " + string.Join(", ", MatchScene.Screens.Where(path => GameObject.Find(path)?.activeInHierarchy == true)));
	}

	static void Show(GameObject target)
	{
		Rigidbody2D body = target.GetComponent<Rigidbody2D>();
		Console.WriteLine($"{target.name}: position {target.transform.position}, angle {target.transform.localEulerAngles.z:0.#}"
			+ (body == null ? "" : $", velocity {body.velocity}, angular velocity {body.angularVelocity:0.#}"));
	}

	/// <summary>
	/// A word is tried as true or false first, then as an int, and otherwise as a path that must
	/// name an object; so 5 is passed as an int.
	/// </summary>
	static object Argument(string word) => bool.TryParse(word, out bool flag) ? flag : int.TryParse(word, out int number) ? number : Find(word);

	/// <summary>
	/// The invariant culture makes 0.5 parse the same whatever the machine's locale.
	/// </summary>
	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	static GameObject Find(string path) => GameObject.Find(path) ?? throw new ArgumentException("No object at " + path);
}
