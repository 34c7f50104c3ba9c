using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class Puffer : MonoBehaviour
{
	private GlobalRefs r;
  public FishTile fishTile;



  // INIT ------------------------------------------
	void Awake()
	{
		r = Util.GlobalRefs();
    fishTile = GetComponent<FishTile>();
  }



  // ACTIVATE  ------------------------------------------
  public void ActivateType()
  {
    fishTile.Activated = true;
    fishTile.Animating = true;

    float panValue = LayoutUtil.PanForWorldPosition( transform.position );
    float pitchValue = Random.Range( 0.75f, 0.9f );
    int priority = 2;

    if ( fishTile.NearbyPuffers.Count > 0 )
    {
      // if adjacent to another puffer make a large puffer that's instantly collected

      fishTile.AddScoreForMatchables( TilesIn7x7Box().Count );

      ConvertToActivated( 7 );

      pitchValue = 1.0f;
      priority = 1;
    }

    else
    {
      fishTile.AddScoreForMatchables( TilesIn3x3Box().Count );

      ConvertToActivated( 3 );
    }


    // make sound
    r.audioHelper.PlayNextPufferActivateSound( panValue, pitchValue, priority );

    fishTile.DoneActivating();
  }



  PufferAnim ConvertToActivated( int units )
  {
    // CREATE particle effect 'fish' and set it active
    GameObject go = r.objectsPool.CreateAndSet( r.prefabs.activatedPuffer, transform.position, transform.parent );
    PufferAnim pufferAnim = go.GetComponent<PufferAnim>();

    Projectile projectile = go.GetComponent<Projectile>();
    projectile.lockColumns = LockColumns( units );
    r.tileLocking.AddProjectileTryLockColumns( projectile, projectile.lockColumns );

    pufferAnim.StartAnimation( units );

    // puffer becomes parent of the thing that you see to play some animations on it
    transform.SetParent( transform.parent.parent );

    return pufferAnim;
  }



  List<int> LockColumns( int units )
  {
    List<int> columns = new List<int>();
    int startX = LevelLoader.ColumnIndexOfWorldXPos( transform.position.x );
    int halfXWidth = ( units - 1 ) / 2;

    for ( int i = startX - halfXWidth; i <= startX + halfXWidth; i++ )
    {
      if ( i < 0 || i > 8 ) continue; // skip columns outside the board

      columns.Add( i );
    }

    return columns;
  }



	public List<GameObject> TilesIn3x3Box()
	{
		return TileUtil.AllTilesInBox( transform.position, Vector2.one * LayoutUtil.UnitScale * 2.0f ); // find all tiles in a 3x3 area centered on self
	}



	List<GameObject> TilesIn7x7Box()
	{
		return TileUtil.AllTilesInBox( transform.position, Vector2.one * LayoutUtil.UnitScale * 6.0f ); // find all tiles in a 7x7 area centered on self
	}
}
