/*
 * Makes the right player jump once per press of the blue input while touching Ground; jumpable
 * blocks repeats until Update sees the input released.
 */
using UnityEngine;

public class RightPlayer_BackLeg : MonoBehaviour 
{
	public float jumpForce = 10f;
	bool	jumpable = true;

	void OnCollisionEnter2D(Collision2D coll)
	{
		OnCollisionStay2D(coll);
	}

	public void OnCollisionStay2D (Collision2D coll) 
	{
		if(coll.gameObject.CompareTag("Ground")&& jumpable && GotSignal())
		{
			// Upright, up is (0,1), so velocity is (0,3)×jumpForce.
			gameObject.transform.parent.gameObject.GetComponent<Rigidbody2D>().velocity = (2* gameObject.transform.up + new Vector3(0,1,0) )*jumpForce;
			jumpable = false;
		}
	}

	//Allow the next jump once the input is released
	void Update()
	{
		if(!GotSignal())
		{
			jumpable = true;
		}
	}

	bool GotSignal()
	{
		return InputManager.instance.GetBlueInput();
	}
}
