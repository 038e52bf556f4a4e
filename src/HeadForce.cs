/*
 * Rescales this object's ConstantForce2D each frame in a coroutine; Disable/EnableHeadForce switch
 * the force off and on and pause or resume that same enumerator.
 */
using UnityEngine;
using System.Collections;

public class HeadForce : MonoBehaviour 
{
	///max constant force applied to the head
	public Vector2 maxForce;
	ConstantForce2D cf2D;
	IEnumerator coroutineForce;

	void Start () 
	{
		cf2D = gameObject.GetComponent<ConstantForce2D>();
		coroutineForce = UpdateForce();
		StartCoroutine(coroutineForce);
	}

	public void DisableHeadForce()
	{
		if(cf2D.enabled)
		{
			cf2D.enabled = false;
			StopCoroutine(coroutineForce);
		}
	}

	public void EnableHeadForce() 
	{
		if(!cf2D.enabled)
		{
			cf2D.enabled = true;
			StopCoroutine(coroutineForce);
			StartCoroutine(coroutineForce);
		}
	}

	IEnumerator UpdateForce ()
	{
		Vector3 forceDir = maxForce;
		forceDir.z = 0f;
		forceDir.Normalize();

		while(true)
		{
			Vector3 headDir = new Vector3(gameObject.transform.up.x,gameObject.transform.up.y,0f);
			headDir.Normalize();
			// The cross product's length is the sine of the angle between head and force, so the
			// force equals maxForce when aligned and twice maxForce at 90 degrees.
			cf2D.force = Vector3.Cross(forceDir,headDir).magnitude * maxForce + maxForce;
			yield return null;
		}
	}
}
