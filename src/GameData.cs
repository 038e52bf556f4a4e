using UnityEngine;

/// <summary>
/// Game-wide settings set in the scene: the store address and whether this is the pro version.
/// </summary>
public class GameData : MonoBehaviour 
{
	public static GameData Instance;
	public string packageURL;
	public bool isProVersion;

	void Awake()
	{
		Instance = this;
	}
}
