using System;
using System.Collections.Generic;
using UnityEngine;

public class Projectile : MonoBehaviour
{
	public float collectDelay = 0.06f; // 0.0 for spatially mapped, 0.06 for sudden puff activation

	private Transform spriteT;
	private Vector3 flipX = new Vector3( -1, 1, 1 );
	private GlobalRefs r;
	private BubbleTrail bubbleTrail;
  [NonSerialized] public List<int> lockColumns = new List<int>();



  // INIT ------------------------------------------
  void Awake()
	{
		r = Util.GlobalRefs();
		spriteT = transform.Find( "sprite" );
	}


	// FLIP SWORDFISH
	void Start()
	{
		// flip every 0.075 seconds
		if( gameObject.name.Contains( "SwordFish" ) )
		{
			InvokeRepeating( "FlipSprite", 0.075f, 0.075f );
			TryAddBubbleTrail();

			// safety net
			Invoke( "Destruct", 5.0f );
		}
	}



	// SETUP ------------------------------------------
	void TryAddBubbleTrail()
	{
		if ( bubbleTrail ) return;

		// start light emittingtrail behind fish
		GameObject fx = r.objectsPool.CreateAndSet( r.prefabs.glowTrailFX, transform.position, transform );
		fx.transform.localScale = Vector3.one;
		bubbleTrail = fx.GetComponent<BubbleTrail>();
	}


	void FlipSprite()
	{
		spriteT.localScale = Vector3.Scale( spriteT.localScale, flipX );
	}



	// COLLISION ------------------------------------------
	void OnTriggerEnter2D( Collider2D col )
	{
		if( !col.tag.Contains( "Tile" ) ) return;

    // set off semi-random collect sequence
    // doesn't need to know if the target is a match, it just needs to know if it's a target
    GoalTile gt = col.GetComponent<GoalTile>();

    if ( gt && gt.fishable )
      gt.CollectInTime( collectDelay );


    // puffer only...
		if( gameObject.name.Contains( "Puffer" ) )
		{
			// and play animation on trap styles
			BumpShakeAnimation bsAnim = col.gameObject.GetComponent<BumpShakeAnimation>();

			if( bsAnim ) bsAnim.PlayBlastBumpedAnimation( transform.position );
		}
	}



	// AUTO DESTRUCT ------------------------------------------
	// called by swordfish after it moves offScreen
	public void OnBecameInvisible()
	{
		Invoke( "Destruct", 0.25f );
	}



	public void Destruct()
	{
		// Returns bubbleTrail to pool before following line returns this to pool, pooling its child
		if( bubbleTrail ) bubbleTrail.StopDetachDestruct();

		r.objectsPool.PoolObject( this.gameObject );
    r.tileLocking.RemoveProjectileTryUnlockColumns( this, lockColumns );
  }
}
