/*
 * Lists the sprite for each body part of a character skin, including content, happy and sad mouths
 * and sad brows; Unity serializes these public fields.
 */
using UnityEngine;

[System.Serializable]
public class SkinType
{
	public Sprite Hips;
	public Sprite TorsoLower;
	public Sprite TorsoUpper;
	public Sprite HairFront;
	public Sprite HairBack;
	public Sprite Head;
	public Sprite Eyes;
	public Sprite MouthContent;
	public Sprite MouthHappy;
	public Sprite MouthSad;
	public Sprite Brows;
	public Sprite BrowsSad;
	public Sprite ArmUpperLeft;
	public Sprite ArmLowerLeft;
	public Sprite HandLeft;
	public Sprite ArmUpperRight;
	public Sprite ArmLowerRight;
	public Sprite HandRight;
}
