using UnityEngine;

/// <summary>
/// The right front leg mirrored: it kicks the other way, and each angle a of its windows becomes 360 - a.
/// </summary>
public class LeftPlayer_FrontLeg : MonoBehaviour 
{
	private Rigidbody2D rb2D;
	public float angularVelocityOfLegOnKick = 100f;

	void Start () 
	{
		rb2D = gameObject.GetComponent<Rigidbody2D>();	
	}
	
	void Update () 
	{
		if(GotSignal() && (gameObject.transform.localEulerAngles.z > 270f || gameObject.transform.localEulerAngles.z < 80f))
		{
			rb2D.angularVelocity =	angularVelocityOfLegOnKick;
			rb2D.gameObject.transform.parent.gameObject.GetComponent<Rigidbody2D>().angularVelocity -= angularVelocityOfLegOnKick * 0.05f;
		}
		else if(GotSignal())
		{
			// The leg stops between 80 and 85, which ends the kick swing.
			if(gameObject.transform.localEulerAngles.z < 85f)
				if(gameObject.transform.localEulerAngles.z > 80f)
				{
					rb2D.angularVelocity =	0f;
				}
		}
		if(!GotSignal())
		{
			if(gameObject.transform.localEulerAngles.z < 180f)
				if(gameObject.transform.localEulerAngles.z > 5f)
				{
					rb2D.angularVelocity =	angularVelocityOfLegOnKick * -0.25f;
				}
		}
	}

	bool GotSignal()
	{
		return InputManager.instance.GetRedInput();
	}
}
