/*
 * Swings a kicking leg while the left mouse button is held, with an equal and opposite force on
 * the back leg so the pair pushes against itself; once released, it eases back at a tenth of the
 * force.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class FrontLeg : MonoBehaviour 
{
	public Rigidbody2D backLegRigidBody2D;
	public bool leftTeam = true;
	public float kickForce = 50f;
	Rigidbody2D rb2D;

	bool GotSignal()
	{
		return Input.GetMouseButton(0);
	}

	void Start () 
	{
		rb2D = gameObject.GetComponent<Rigidbody2D>();
	}
	
	void FixedUpdate () 
	{
		if(GotSignal() )
		{
			// Angles wrap to 0–360, so this band is about -60 to 85 degrees.
			if(gameObject.transform.localEulerAngles.z < 85f || gameObject.transform.localEulerAngles.z > 300f)
			{
				Vector2 temp =	gameObject.transform.right;
				Vector2 v2 = kickForce * temp / temp.magnitude;
				rb2D.AddForce( v2 );
				backLegRigidBody2D.AddForce( -v2 );	
			}
		}
		else if(!GotSignal())
		{
			if(gameObject.transform.localEulerAngles.z > 20f)
				if(gameObject.transform.localEulerAngles.z < 300f)
				{
					Vector2 temp = -gameObject.transform.right;
					Vector2 v2 = 0.1f * kickForce * temp / temp.magnitude;
					rb2D.AddForce( v2 );
					backLegRigidBody2D.AddForce( -v2 );	
				}
		}
	}
}
