/*
 * While enabled, listens for MovesManager.OnMoved and then asks the tile creator to replace this
 * object with a tile that uses its sprite.
 */
using UnityEngine;


public class PlaceholderSpawner : MonoBehaviour
{
	[Header( "set in inspector" )]
	public SpriteRenderer sr;

	private GlobalRefs r;




	void Awake()
	{
		r = Util.GlobalRefs();
	}


	void OnEnable()
	{
		MovesManager.OnMoved += ReplaceMyselfWithRealTile;
	}



	void OnDisable()
	{
		MovesManager.OnMoved -= ReplaceMyselfWithRealTile;
	}



	void ReplaceMyselfWithRealTile()
	{
		r.tileCreator.ReplaceTileWithPrefab( transform, sr.sprite );
	}
}
