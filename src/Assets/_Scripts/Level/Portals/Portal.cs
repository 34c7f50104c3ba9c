/*
 * Warps tiles from the source portal's position into this portal's base column, at most one tile
 * per TryWarpOneTile call.
 */
using System.Collections.Generic;
using UnityEngine;


public class Portal : MonoBehaviour
{
	public GameObject sourcePortal;

	private Transform myBaseColumnT;
	private List<GameObject> tilesAtSource = new List<GameObject>();




	void Start()
	{
		myBaseColumnT = Util.GlobalRefs().levelLoader.BaseColumnTAtLocalX( transform.parent.localPosition.x );
	}



	public void TryWarpOneTile()
	{
		// Refills tilesAtSource with the solid tiles now at the source portal; if none are found,
		// nothing is warped.
		TileUtil.UpdateSolidTilesAt( tilesAtSource, sourcePortal.transform.position );

		if( tilesAtSource.Count == 0 ) return;

		// only warp the first tile if it can move
		Fallable fallable = tilesAtSource[ 0 ].GetComponent<Fallable>();

		if( !fallable || fallable.Locked ) return;

		fallable.TryStartWarpTo( this, myBaseColumnT );
	}
}
