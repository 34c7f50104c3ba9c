using System;
using System.Collections.Generic;
using UnityEngine;

public class Octopus : MonoBehaviour
{
	[Header("Set in inspector")]
	public List<SpriteRenderer> colorableSRs;

	private GlobalRefs r;
	private Colorable thisColorable;
	private FishTile fishTile;


	private List<GameObject> targetTiles;
	private List<Tentacle> tentacles = new List<Tentacle>();
	private BoostType replacementType;
	private float addInterval = 0.05f;

	private Projectile activatedProjectile;
	private int targetIndex;
	private AudioSource audioSRC;

	void Awake()
	{
		TrySetRefs();
	}


	void TrySetRefs()
	{
		if( !r )
		{
			r = Util.GlobalRefs();
			thisColorable = GetComponent<Colorable>();
			fishTile = GetComponent<FishTile>();
		}
	}


	public void SetNewOctopusColor( ColorType newColor )
	{
		TrySetRefs();

		// reset colorable sprites
		foreach( SpriteRenderer sr in colorableSRs )
			sr.color = newColor.glowColor;

		// ask colorable to set new color
		thisColorable.SetNewColor( newColor );

		// set FishTile name in editor so it is visible
		gameObject.name = "FishTileOctopus";
	}



	public void ActivateType()
	{
		fishTile.Activated = true;
		fishTile.Animating = true;

		// start audio
		audioSRC = r.audioPlayer.TryPlayUnitySystemSound(
			r.audioRefs.OctopusActivate,
			0.8f,
			LayoutUtil.PanForWorldPosition( transform.position ),
			1f,	// Pitch
			true,	// Looping
			2 );		// Priority ( lower numbers are higher priority )

		targetTiles = TileUtil.AllMatchableTilesOfColor( thisColorable.color );

		// look for nearby puffers and turn all of this color into larges, if possible
		if( fishTile.NearbyPuffers.Count > 0 ) replacementType = r.boosts.PreLevelPuffer;

		// look for nearby swords and turn half candies of this color into soles, all others into swords, if possible
		else if( fishTile.NearbySwords.Count > 0 ) replacementType = r.boosts.PreLevelSwordfish;

		// look for nearby octos and activate all regardless of color
		if( fishTile.NearbyOctos.Count > 0 )
		{
			targetTiles = TileUtil.AllFishableTiles();
			targetTiles.Remove( gameObject ); // exclude self
			replacementType = null;
		}

		ScoreAndActivateTentacles();
	}



	void ScoreAndActivateTentacles()
	{
		// regular activation
		if( replacementType == null )
		{
			fishTile.AddScoreForMatchables( targetTiles.Count );
		}


		// setup activated octo
		ShowActivatedOctopus();
		activatedProjectile = gameObject.AddComponent<Projectile>();
		activatedProjectile.lockColumns = new List<int>{ 0, 1, 2, 3, 4, 5, 6, 7, 8 };
		r.tileLocking.AddProjectileTryLockColumns( activatedProjectile, activatedProjectile.lockColumns );

		TryAddTentacle();
	}



	// begin invokes to add a tentacle and collect each targettiles respectively
	void TryAddTentacle()
	{
		if( targetIndex >= targetTiles.Count )
			Invoke( "ActivateRetractUntilDone", 0.8f );

		else
		{
			if( targetTiles[ targetIndex ] != null && targetTiles[ targetIndex ].activeInHierarchy )
			{
				AddTentacle( targetTiles[ targetIndex ] );
				targetIndex++;
				Invoke( "TryAddTentacle", addInterval );
			}

			else
			{
				targetIndex++;
				TryAddTentacle();
			}
		}
	}



	void ActivateRetractUntilDone()
	{
		// when done
		if( targetTiles.Count == 0 && tentacles.Count == 0 )
		{
			CompleteActivation();
			return;
		}


		// get next tile in line
		GameObject thisTile = null;

		if( targetTiles.Count > 0 )
		{
			thisTile = targetTiles[ targetTiles.Count - 1 ];
			targetTiles.RemoveAt( targetTiles.Count - 1 );
		}


		// retract and destroy next tentacle
		if( tentacles.Count > 0 )
		{
			tentacles[ tentacles.Count - 1 ].StartScalingDown();
			tentacles.RemoveAt( tentacles.Count - 1 );
		}


		if( thisTile )
		{
			CollectOrActivateTile( thisTile );

			if( replacementType != null ) Invoke( "ActivateRetractUntilDone", 0.3f );
			else ActivateRetractUntilDone(); // do now w/o delay bc type needs to be processed w/out a lag
		}

		else
		{
			ActivateRetractUntilDone(); // do now w/o delay
		}
	}



	void CompleteActivation()
	{
		fishTile.Animating = false;
		r.tileLocking.RemoveProjectileTryUnlockColumns( activatedProjectile, activatedProjectile.lockColumns );

		// stop the audio
		r.audioPlayer.TryStopUnitySystemSound( audioSRC, r.audioRefs.OctopusActivate );
		Invoke( "TentaclesRetracted", 0.125f );
	}



	void TentaclesRetracted()
	{
		fishTile.DoneActivating();
	}



	void AddTentacle( GameObject targetTile )
	{
		// LiftedPos so it appears on top of target above NotALocked draw ordered objects
		GameObject tentObj = Instantiate( r.prefabs.tentacle, LayoutUtil.LiftedPos( transform.position, 0.015f ), Quaternion.identity, transform.parent.parent );
		Tentacle tentScript = tentObj.GetComponent<Tentacle>();

		tentScript.ConfigureTentacle( this, targetTile, thisColorable.color );
		tentacles.Add( tentScript );
	}



	public void AffectTile( GameObject tileGO )
	{
		if( !tileGO ) return;

		// GLOW each target
		Glowable glwbl = tileGO.GetComponent<Glowable>();

		if( glwbl )	glwbl.GlowOn( 0.75f );

		// SHAKE each target trap
		BumpShakeAnimation bsAnim = tileGO.GetComponent<BumpShakeAnimation>();

		if( bsAnim ) bsAnim.StartShaking();

		// update targetTiles list, replacing non-null types with type-containing tiles
		if( replacementType != null )
		{
			int thisIndex = targetTiles.IndexOf( tileGO );
			targetTiles[ thisIndex ] = fishTile.ReplaceGOWithFishGOAndLock( replacementType, tileGO );
		}
	}



	void CollectOrActivateTile( GameObject tileGO )
	{
		if( !tileGO ) return;

		FishTile fishTile = tileGO.GetComponent<FishTile>();

		if( fishTile )
		{
			fishTile.ActivateInTime( 0f );
			return;
		}


		// DEFROST if necessary
		BumpShakeAnimation bsAnim = tileGO.GetComponent<BumpShakeAnimation>();

		if( bsAnim ) bsAnim.StopAnyRotationalAnim();

		// COLLECT each target
		Matchable match = tileGO.GetComponent<Matchable>();

		// if match but NOT a standard matchable, must have a trap. So, send events to trap
		if( match && ! match.Available() )
		{
			Trap trap = TileUtil.TrapAt( tileGO.transform.position );

			if( trap )
				trap.GetComponent<GoalTile>().CollectNow();
		}


		if( match )	match.Matched();
		else
		{
			GoalTile goal = tileGO.GetComponent<GoalTile>();

			if( goal ) goal.CollectNow();
		}
	}



	void ShowActivatedOctopus()
	{
		// get child of live octo to activate
		Animator anim = transform.GetChild( 0 ).GetChild( 0 ).GetComponent<Animator>();
		anim.SetTrigger( "Activate" );

		// GLOW
		GetComponent<Glowable>().GlowOn( 0.5f );
	}
}
