/*
 * Drives a jump from a leg touching a "Stand" surface. Contact turns the linked HeadForce on and
 * leaving turns it off, while a held left mouse button sets the parent body's velocity along this
 * leg's up direction.
 */
using UnityEngine;

public class BackLeg : MonoBehaviour 
{
	public HeadForce headForce;
	public float pushForce = 10f;
	bool GotSignal()
	{
		return Input.GetMouseButton(0);
	}
	void OnCollisionStay2D(Collision2D coll)
	{
		if(coll.gameObject.CompareTag("Stand"))
		{
			headForce.EnableHeadForce();
			if(GotSignal())
			{
				gameObject.transform.parent.gameObject.GetComponent<Rigidbody2D>().velocity = gameObject.transform.up * pushForce;
			}
		}
	}
	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.gameObject.CompareTag("Stand"))
		{
			headForce.EnableHeadForce();
		}
	}
	void OnCollisionExit2D(Collision2D coll)
	{
		if(coll.gameObject.CompareTag("Stand"))
		{
			headForce.DisableHeadForce();
		}
	}
}
