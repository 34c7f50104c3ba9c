/*
 * Mirrors the child named "sprite" every 0.07 seconds, negating its x scale each tick so its
 * facing keeps alternating.
 */
using UnityEngine;

public class SpriteFlipper : MonoBehaviour {
	private Transform spriteT;
	private Vector3 flipX = new Vector3(-1, 1, 1);

	private void Awake()
	{
		spriteT = transform.Find("sprite");
	}

	private void Start()
	{
		InvokeRepeating("FlipSprite", 0.07f, 0.07f);
	}

	private void FlipSprite()
	{
		spriteT.localScale = Vector3.Scale(spriteT.localScale, flipX);
	}
}
