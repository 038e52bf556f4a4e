/*
 * Forwards this collider's contacts to the main back leg, sharing its jump flag.
 */
using UnityEngine;

public class RightPlayer_BackLegsub : MonoBehaviour 
{
	public RightPlayer_BackLeg backLeg;

	void OnCollisionStay2D (Collision2D coll) 
	{
		backLeg.OnCollisionStay2D(coll);
	}
}
