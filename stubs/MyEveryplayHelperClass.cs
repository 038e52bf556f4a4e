// Stand-in for the gameplay recording service: it records nothing and writes to the console.
using UnityEngine;

public class MyEveryplayHelperClass : MonoBehaviour
{
	public void StartMyRecording() => Debug.Log("Recording started");

	public void StopMyRecording() => Debug.Log("Recording stopped");
}
