/*
 * Pushes the head sideways against its parent's tilt so the body rights itself; the push runs in a
 * coroutine that starts only when EnableHeadForce is called and pauses on DisableHeadForce.
 */
using UnityEngine;
using System.Collections;

public class PlayerHead : MonoBehaviour 
{
	private Rigidbody2D rb2D;
	public float stabilityForce = 15f;
	private IEnumerator coroutineForce;
	private bool headForceEnabled;

	// Use this for initialization
	void Start () 
	{
		rb2D = gameObject.GetComponent<Rigidbody2D>();
		coroutineForce = UpdateForce();
	}

	public void DisableHeadForce()
	{
		if(headForceEnabled)
		{
			headForceEnabled = false;
			StopCoroutine(coroutineForce);
		}
	}

	public void EnableHeadForce() 
	{
		if(!headForceEnabled)
		{
			headForceEnabled = true;
			StopCoroutine(coroutineForce);
			StartCoroutine(coroutineForce);
		}
	}

	IEnumerator UpdateForce ()
	{
		while(true)
		{
			float rotationInZ = gameObject.transform.parent.localEulerAngles.z;
			Vector3 clockwiseDir = gameObject.transform.right;
			clockwiseDir.Normalize();

			// Angles over 180 count as negative tilt: with stabilityForce 15, a parent at 30
			// degrees gets 450 along right and one at 330 gets -450; exactly 0 or 180 get none.
			if(rotationInZ > 0 && rotationInZ < 180f)
			{
				rb2D.AddForce( rotationInZ * stabilityForce * clockwiseDir );
			}
			else if(rotationInZ > 180f && rotationInZ < 360f)
			{
				rb2D.AddForce( (rotationInZ - 360f) * stabilityForce * clockwiseDir );
			}

			yield return null;
		}
	}
}
