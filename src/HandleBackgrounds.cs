using UnityEngine;

public class HandleBackgrounds : MonoBehaviour 
{
	public GameObject[] backgrounds;
	int current = 0;

	/// <summary>
	/// Shows the next background in turn and hides the others.
	/// </summary>
	public void ChangeBG()
	{
		current = (current + 1) % backgrounds.Length;
		for(int i = 0;i<backgrounds.Length;i++)
		{
			backgrounds[i].SetActive(i == current);
		}
	}
}
