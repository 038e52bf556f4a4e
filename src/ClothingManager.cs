/*
 * Holds a head, body, arm and leg sprite for each side, and AssignClothes hands them to the two
 * left and the two right players through LocalGameManager.instance. All four player fields must be
 * set first.
 */
using UnityEngine;

/// <summary>
/// Dresses the four players of the match with each side's sprites.
/// </summary>
public class ClothingManager : MonoBehaviour 
{
	public Sprite leftHead, leftBody, leftArm, leftLeg;
	public Sprite rightHead, rightBody, rightArm, rightLeg;

	public void AssignClothes()
	{
		LocalGameManager manager = LocalGameManager.instance;
		manager.leftForward.GetComponent<LeftPlayer>().AssignImages(leftHead,leftBody,leftArm,leftLeg);
		manager.leftDefender.GetComponent<LeftPlayer>().AssignImages(leftHead,leftBody,leftArm,leftLeg);
		manager.rightForward.GetComponent<RightPlayer>().AssignImages(rightHead,rightBody,rightArm,rightLeg);
		manager.rightDefender.GetComponent<RightPlayer>().AssignImages(rightHead,rightBody,rightArm,rightLeg);
	}
}
