using UnityEngine;

public class BallManager : MonoBehaviour 
{
	/// <summary>
	/// Makes the match ball as a copy of the scene's ball in its place and removes the scene's one.
	/// </summary>
	public GameObject CreateNewBall(GameObject ball)
	{
		GameObject newBall = Instantiate(ball);
		Destroy(ball);
		return newBall;
	}
}
