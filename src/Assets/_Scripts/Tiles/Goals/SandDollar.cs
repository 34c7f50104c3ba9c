using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;


[RequireComponent(typeof(Gatherable))]
public class SandDollar : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerExitHandler, IPointerEnterHandler
{
  [NonSerialized] private GlobalRefs r;

  public GoalTile goal;
  private GameObject spriteGO;

  [Header("Set in inspector")]
	private List<SandDollar> availSandDollarNeighbors = new List<SandDollar>();
	private List<SandDollar> matchingSandDollarNeighbors = new List<SandDollar>();
	private List<SandDollar> allMatchingSandDollars = new List<SandDollar>();
	private Collider2D[] nonAllocCols = new Collider2D[2];
	public enum Size {Quarter, Half, Full};
	public Size MySize;
	private bool clickStarted;



	// UNITY + INIT -----------------------------------------------
	void Awake()
	{
    TrySetRefs();
	}


  void TrySetRefs()
  {
    if ( ! r )
    {
      goal = GetComponent<GoalTile>();
      r = goal.r;

      if ( ! r ) r = Util.GlobalRefs(); // editor failsafe only!

      spriteGO = transform.Find( "sprite" ).gameObject;

      if ( goal.gatherable == null ) Debug.LogWarning( "Need Gatherable " + gameObject.name );
	}
  }


	void Start()
	{
		if( MySize == Size.Full )
			goal.CollectNow();
	}




	// GOAL MANAGER INTERFACE METHODS -----------------------------------------------
	public void CollectionAttempted()
	{
		SpriteRenderer spriteRenderer = spriteGO.GetComponent<SpriteRenderer>();

		switch( MySize )
		{
			case Size.Quarter:
				spriteRenderer.sprite = r.sprites.SandDollarHalf;
				gameObject.name = "TileSandDollarHalf";
				MySize = Size.Half;
				break;

			case Size.Half:
				spriteRenderer.sprite = r.sprites.SandDollarFull;
				gameObject.name = "TileSandDollarFull";
				MySize = Size.Full;
				goal.CollectNow();
				break;
			case Size.Full:
				goal.CollectNow();
				break;
		}

    // if bomb nearby, play mini bomb bump
		if ( goal.bumpShaker )
			goal.bumpShaker.PlayBumpAnimation( r.prefabs.smallSparkleShockFX );
	}



	// MOUSE INPUT -----------------------------------------------

	// reset click start flag
	void Update()
	{
		if( Input.GetMouseButtonUp( 0 ) )
			clickStarted = false;
	}



	public void OnPointerDown( PointerEventData eventData )
	{
    // deny match attempt with shake if can't move, like default button behavior, e.g. continue (this is on the ENTIRE board in 2.1 release only)
    if ( ! r.movesMG.PlayerCanMove() ) return;

    // if match, highlight what could be cleared
    if ( MatchExists() )
    {
  		r.sandDollarMG.GlowAll( AllMatchingSandDollars() );
     	 clickStarted = true;
    }

    // else bump shake
    else if ( goal.bumpShaker ) goal.bumpShaker.PlayShakeOnceAnimation();
	}



	public void OnPointerEnter( PointerEventData eventData )
	{
		if( clickStarted )
		{
			r.sandDollarMG.GlowAll( AllMatchingSandDollars() );
		}
	}



	public void OnPointerExit( PointerEventData eventData )
	{
		if( clickStarted == false ) return;

		if ( MatchExists() )
		{
			r.sandDollarMG.UnGlowAll( AllMatchingSandDollars() );
		}
	}



  public void OnPointerClick( PointerEventData eventData )
  {
    // deny click if can't move (this is on the ENTIRE board in 2.1 release only)
    if ( ! r.movesMG.PlayerCanMove() ) return;

    // click attempt
    TryToMatch();
  }



  // MATCHING --------------------------------
	public void TryToMatch()
	{
		if( MatchExists() )
		{
			r.sandDollarMG.MakeMatch( AllMatchingSandDollars() ); // refreshes grid
		}
	}



	public bool MatchExists()
	{
    // target must be available/not-locked first
    if ( ! Available() ) return false;

    if( MatchingNeighbors().Count >= 1 )
      return true;

    return false;
  }



  public bool Available()
  {
    // don't glow trapped tiles, unless they're under breakable tiles
		if ( goal.fallable && goal.fallable.Trapped ) return false;
    return true;
  }



	public List<SandDollar> AllMatchingSandDollars()
	{
    allMatchingSandDollars.Clear();

		allMatchingSandDollars.Add( this );

		foreach( SandDollar SandDollar in MatchingNeighbors() )
    {
			SandDollar.TryPropogateToList( allMatchingSandDollars );
    }

		return allMatchingSandDollars;
	}



	// RECURSIVE
	public void TryPropogateToList( List<SandDollar> dollars )
	{
		// Already processed, leave
		if( dollars.Contains( this ) )
			return;

    // blockades and splitters don't fill and cause recursion failure
		if( ! Available() ) return;

		dollars.Add( this );

		// Add neighbors
		foreach( SandDollar SandDollar in MatchingNeighbors() )
			SandDollar.TryPropogateToList( dollars );
	}



	// neighbors of this same size
	public List<SandDollar> MatchingNeighbors()
	{
    matchingSandDollarNeighbors.Clear();
		List<SandDollar> matchingNeighbors = AvailableSandDollarNeighbors();

		foreach( SandDollar snd in matchingNeighbors )
		{
			if( snd.MySize == MySize )
				matchingSandDollarNeighbors.Add( snd );
		}

		return matchingSandDollarNeighbors;
	}



	// neighbors of just this available
	List<SandDollar> AvailableSandDollarNeighbors()
	{
    availSandDollarNeighbors.Clear();
    Array.Clear( nonAllocCols, 0, nonAllocCols.Length );

		foreach( Vector2 card in LayoutUtil.CardinalsScaled )
		{
			SandDollar neighbor = TileUtil.SandDollarAtNonAlloc( transform.position + (Vector3)card, nonAllocCols );

			if( neighbor && neighbor.Available() )
				availSandDollarNeighbors.Add( neighbor );
		}

		return availSandDollarNeighbors;
	}



	public SandDollar.Size NextSizeUp()
	{
		if( MySize == SandDollar.Size.Quarter )
			return Size.Half;

		if( MySize == Size.Half )
			return Size.Full;

    return Size.Full;
	}

}
