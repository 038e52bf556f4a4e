using UnityEngine;

/// <summary>
/// Left-side player: forwards jump force to the back leg and skins the body parts.
/// </summary>
public class LeftPlayer : MonoBehaviour 
{
	public LeftPlayer_BackLeg backLeg;
	public SpriteRenderer headObject;
	public SpriteRenderer leftArm;
	public SpriteRenderer rightArm;
	public SpriteRenderer leftLeg;
	public SpriteRenderer rightLeg;

	public void SetJumpForce(float jumpForce)
	{
		backLeg.jumpForce = jumpForce;
	}

	/// <summary>
	/// One arm sprite and one leg sprite are used for both limbs.
	/// </summary>
	public void AssignImages(Sprite head,Sprite body,Sprite arm,Sprite leg)
	{
		gameObject.GetComponent<SpriteRenderer>().sprite = body;
		headObject.sprite = head;
		leftArm.sprite = arm;
		rightArm.sprite = arm;
		leftLeg.sprite = leg;
		rightLeg.sprite = leg;
	}
}
