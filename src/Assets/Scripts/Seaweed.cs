/*
 * Seaweed tile behaviour. It plays a panned growth sound when its object's name contains "Grow"
 * and reports its clearing to the seaweed manager. It also lists the available matchables and the
 * free slots around it, checking the four scaled cardinal directions for slots.
 */
using System.Collections.Generic;
using UnityEngine;

public class Seaweed : MonoBehaviour {
	private GlobalRefs r;
	/// <summary>
	/// Scratch list reused by NearbyEmptySlots and cleared at the start of every call, so results
	/// never carry over between calls.
	/// </summary>
	private List<Vector2> emptyDirections = new List<Vector2>();

	private void Awake()
	{
		r = Util.GlobalRefs();
	}

	private void Start()
	{
		if (gameObject.name.Contains("Grow"))
		{
			float pan = LayoutUtil.PanForWorldPosition(transform.position);
			r.audioPlayer.TryPlayUnitySystemSound(r.audioRefs.SeaweedGrows, 0.2f, pan, 1f, false, 2);
		}
	}

	public void Collected()
	{
		r.seaweedMG.SeaweedCleared();
	}

	public List<Matchable> NearbyMatchables()
	{
		List<Matchable> retMatchables = new List<Matchable>();
		List<GameObject> nearbyTiles = new List<GameObject>();

		TileUtil.UpdateNearbyTiles(nearbyTiles, transform.position);

		foreach (var go in nearbyTiles)
		{
			Matchable mat = go.GetComponent<Matchable>();
			if (mat && mat.Available())
				retMatchables.Add(mat);
		}
		return retMatchables;
	}

	public List<GameObject> NearbyEmptySlots()
	{
		List<GameObject> emptySlots = new List<GameObject>();
		emptyDirections.Clear();

		foreach (var dir in LayoutUtil.CardinalsScaled)
		{
			// A direction counts as empty only when no solid tile is there, and it still yields
			// nothing unless a slot object exists at that spot.
			if (TileUtil.FirstSolidTileAt(transform.position + (Vector3)dir) == null)
			{
				emptyDirections.Add(dir);
			}
		}

		foreach (var dir in emptyDirections)
		{
			Vector3 newPos = transform.position + (Vector3)dir;
			GameObject foundGO = TileUtil.TileSlotAt(newPos);
			if (foundGO != null)
			{
				emptySlots.Add(foundGO);
			}
		}
		return emptySlots;
	}
}
