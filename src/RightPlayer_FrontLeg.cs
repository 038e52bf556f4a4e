/*
 * Spins the right player's kicking leg on blue input by setting angular velocity directly, and
 * turns it back once released.
 */
using UnityEngine;

public class RightPlayer_FrontLeg : MonoBehaviour 
{
	private Rigidbody2D rb2D;
	public float angularVelocityOfLegOnKick = -100f;

	// Use this for initialization
	void Start () 
	{
		rb2D = gameObject.GetComponent<Rigidbody2D>();	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GotSignal() && (gameObject.transform.localEulerAngles.z < 90f || gameObject.transform.localEulerAngles.z > 280f))
		{
			rb2D.angularVelocity =	angularVelocityOfLegOnKick;
			// With the default -100, each frame adds 5 degrees per second to the body's spin,
			// building up while the kick lasts.
			rb2D.gameObject.transform.parent.gameObject.GetComponent<Rigidbody2D>().angularVelocity -= angularVelocityOfLegOnKick * 0.05f;
		}
		else if(GotSignal())
		{
			if(gameObject.transform.localEulerAngles.z > 275f)
				if(gameObject.transform.localEulerAngles.z < 280f)
				{
					rb2D.angularVelocity =	0f;
				}
		}
		if(!GotSignal())
		{
			if(gameObject.transform.localEulerAngles.z > 180f)
				if(gameObject.transform.localEulerAngles.z < 355f)
				{
					// Released between 180 and 355 degrees, the leg turns back at 25 degrees per
					// second.
					rb2D.angularVelocity =	angularVelocityOfLegOnKick * -0.25f;
				}
		}
	}

	bool GotSignal()
	{
		return InputManager.instance.GetBlueInput();
	}
}
