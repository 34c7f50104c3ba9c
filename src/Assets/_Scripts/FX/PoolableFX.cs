/*
 * Starts every particle system listed in allPS each time the pooled effect is enabled, so a reused
 * effect plays again.
 */
using System.Collections.Generic;
using UnityEngine;


[RequireComponent(typeof(AutoPoolable))]
public class PoolableFX : MonoBehaviour
{
	[Header( "Reminder: Turn off Play On Awake." )]
	[Header( "Set in inspector" )]
	public List<ParticleSystem> allPS = new List<ParticleSystem>();




	void OnEnable()
	{
		foreach( ParticleSystem ps in allPS )
			ps.Play();
	}
}
