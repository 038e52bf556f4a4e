/*
 * Plays or stops audio sources by their index in sounds, through the static instance that Awake
 * sets.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour 
{
	public static SoundManager instance;
	public AudioSource[] sounds;

	void Awake()
	{
		instance = this;
	}

	public void PlaySound(int index)
	{
		sounds[index].Play();
	}

	public void StopAllSounds()
	{
		for(int i = 0;i<sounds.Length;i++)
		{
			sounds[i].Stop();
		}
	}
}
