/// <summary>
/// PlayerPrefs key names.
/// </summary>
public static class SharedPreferences 
{
	public const string rateUs = "rateUs";
}
