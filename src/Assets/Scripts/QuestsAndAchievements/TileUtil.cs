/*
 * Static helpers that find and classify the game objects on a grid board, either by physics point,
 * ray and box queries at world positions or by scene-wide tag and component searches. Most lookups
 * follow one path: gather colliders or tagged objects, then filter them by tag, name or component.
 * The filters treat any tag containing "Tile" as a tile, which covers the "Tile", "BlockingTile"
 * and "FishTile" tags. Methods that need the shared references call SetR first, because they can
 * run before any instance's Awake. Two lists are kept in static fields and reused, so each call
 * empties what the previous call returned.
 */
using System.Collections.Generic;
using UnityEngine;

public class TileUtil : MonoBehaviour
{
	/// <summary>
	/// Filled lazily by SetR, either from Awake or from the first static method that needs it, and
	/// kept for the rest of the run.
	/// </summary>
	private static GlobalRefs r;											//set in awake

	/// <summary>
	/// Returned directly by AllFishTiles, so a caller keeping the result sees it cleared and
	/// refilled on the next call.
	/// </summary>
	private static List<FishTile> allFishTiles;								//reuse list nonAlloc
	private static List<Countdownable> countdownables;						//reuse list nonAlloc


	
	private void Awake()
	{
		SetR();
	}
	/// <summary>
	/// Only fetches the references when the field is still unset, so calling it from every helper
	/// costs one check after the first time.
	/// </summary>
	private static void SetR()
	{
		if (!r) {
			r = Util.GlobalRefs();
		}
	}

	//ALL TILES
	//returns List<GameObject;
	public static List<GameObject> GetGOs(RaycastHit2D[] hits)
	{
		List<GameObject> hitGOS = new List<GameObject>();
		foreach (RaycastHit2D hit in hits) {
			hitGOS.Add(hit.collider.gameObject);
		}
		return hitGOS;
	}
	public static bool SolidTileDirectlyBelowOrAbove(Vector3 pos)
	{
		// Casts upward with no distance limit, and every collider along the ray counts, not only
		// the nearest.
		RaycastHit2D[] hits = Physics2D.RaycastAll(LayoutUtil.PosS(pos, 1.0f), Vector2.up);
		if (SolidTilesIn(GetGOs(hits)).Count > 0) {
			return true;
		} else {
			return false;
		}
	}
	//returns List<GameObject>
	public static List<GameObject> TilesBelow(Vector3 pos)
	{
		// The ray reaches nine scaled units downward, and hits keep the order RaycastAll gives
		// them.
		RaycastHit2D[] hits = Physics2D.RaycastAll(LayoutUtil.PosS(pos, 0.55f), Vector2.down, 9.0f * LayoutUtil.UnitScale);
		List<GameObject> hitGOS = new List<GameObject>();
		foreach (RaycastHit2D hit in hits) {
			if (hit.collider.gameObject.tag.Contains("Tile")) {
				hitGOS.Add(hit.collider.gameObject);
			}
		}
		return hitGOS;
	}

	public static Trap TrapAt(Vector3 pos)
	{
		Collider2D[] cols = SolidCollidersAt(pos);
		foreach (Collider2D col in cols) {
			Trap trap = col.GetComponent<Trap>();
			// The tag check skips Trap components on objects that are not tiles. Any tag
			// containing "Tile" qualifies.
			if (trap && trap.gameObject.tag.Contains("Tile")) {
				return trap;
			}
		}
		return null;
	}
	// solid layer mask = -5;
	public static Collider2D[] SolidCollidersAt(Vector3 pos)
	{
		return Physics2D.OverlapPointAll(pos, Physics2D.DefaultRaycastLayers);
	}
	// fills cols
	public static Collider2D[] SolidCollidersAtNonAlloc(Vector3 pos, Collider2D[] cols)
	{
		// Hits beyond the array's length are dropped. Clearing the tail removes entries left from
		// an earlier call: with length 4 and 2 hits, indices 2 and 3 become null.
		int count = Physics2D.OverlapPointNonAlloc(pos, cols, Physics2D.DefaultRaycastLayers);
		System.Array.Clear(cols, count, cols.Length - count);
		return cols;
	}
	public static Collider2D[] AllCollidersAt(Vector3 pos)
	{
		// A layer mask of -1 includes every layer, including those that the solid query leaves
		// out.
		return Physics2D.OverlapPointAll(pos, -1);
	}
	// returns matchable
	public static Matchable MatchableAt(Vector3 pos)
	{
		Collider2D[] cols = SolidCollidersAt(pos);
		Matchable matchable;
		foreach (Collider2D col in cols) {
			matchable = col.GetComponent<Matchable>();
			if (matchable) {
				return matchable;
			}
		}
		return null;
	}
	// matchable at cols
	public static Matchable MatchableAtNonAlloc(Vector3 pos, Collider2D[] cols)
	{
		cols = SolidCollidersAtNonAlloc(pos, cols);
		Matchable matchable;
		foreach (Collider2D col in cols) {
			// Cleared slots in the array are null, so they have to be skipped before GetComponent
			// is called.
			if (col != null && col.gameObject != null) {
				matchable = col.GetComponent<Matchable>();
				if (matchable) {
					return matchable;
				}
			}
		}
		return null;
	}
	public static SandDollar SandDollarAtNonAlloc(Vector3 pos, Collider2D[] cols)
	{
		cols = SolidCollidersAtNonAlloc(pos, cols);
		SandDollar sandDollar;
		foreach (Collider2D col in cols) {
			if (col != null) {
				sandDollar = col.GetComponent<SandDollar>();
				if (sandDollar) {
					return sandDollar;
				}
			}
		}
		return null;
	}
	public static Fallable FallableAt(Vector3 pos)
	{
		Collider2D[] cols = SolidCollidersAt(pos);
		Fallable fallable;
		foreach (Collider2D col in cols) {
			fallable = col.GetComponent<Fallable>();
			if (fallable) {
				return fallable;
			}
		}
		return null;
	}
	public static Nest NestAt(Vector3 pos)
	{
		Collider2D[] cols = SolidCollidersAt(pos);
		Nest nest;
		foreach (Collider2D col in cols) {
			nest = col.GetComponent<Nest>();
			if (nest) {
				return nest;
			}
		}
		return null;
	}

	/// <summary>
	/// Only "Tile"-tagged objects are checked, so fish tiles and blocking tiles never count as
	/// falling here.
	/// </summary>
	public static bool AnyTileIsFalling()
	{
		Fallable fall;
		foreach (GameObject tileGO in GameObject.FindGameObjectsWithTag("Tile")) {
			fall = tileGO.GetComponent<Fallable>();
			if (fall && fall.Moving) {
				return true;
			}
		}
		return false;
	}
	public static List<GoalTile> BlockingTilesOfType(GoalType goalType)
	{
		List<GoalTile> goTiles = new List<GoalTile>();
		GoalTile goTile;
		// Only objects tagged "BlockingTile" are searched. A goal type that also appears on
		// ordinary tiles is not counted from those.
		foreach (GameObject tile in GameObject.FindGameObjectsWithTag("BlockingTile")) {
			goTile = tile.GetComponent<GoalTile>();
			if (goTile && goTile.goalType == goalType) {
				goTiles.Add(goTile);
			}
		}
		return goTiles;
	}
	public static List<GameObject> AllTilesAt(Vector3 pos)
	{
		Collider2D[] cols = AllCollidersAt(pos);
		List<GameObject> tilesAt = new List<GameObject>();
		foreach (Collider2D col in cols) {
			// Filters on the object's name rather than its tag, unlike most filters in this class.
			if (col.gameObject.name.Contains("Tile")) {
				tilesAt.Add(col.gameObject);
			}
		}
		return tilesAt;
	}
	public static bool ABlockingTileIsIn(List<GameObject> tiles)
	{
		foreach(GameObject tile in tiles) {
			// A tile named "ColumnStop" counts as blocking whatever its tag is.
			if (tile.name == "ColumnStop") {
				return true;
			}
			if (tile.tag == "BlockingTile") {
				return true;
			}
		}
		return false;
	}
	public static List<GameObject> SolidTilesAt(Vector3 pos)
	{
		List<GameObject> tilesAt = new List<GameObject>();
		foreach (Collider2D col in SolidCollidersAt(pos)) {
			if (col.gameObject.tag.Contains("Tile")) {
				tilesAt.Add(col.gameObject);
			}
		}
		return tilesAt;
	}
	//COLUMNS
	public static List<Portal> OutPortalsInColumn(int colIndex)
	{
		List<Portal> portals = new List<Portal>();
		GlobalRefs r = Util.GlobalRefs();
		// The local r hides the static field. The portals are children of groups under portalsT,
		// and each group is placed in a column by its own x position, not by the x of each portal.
		Transform portalsT = r.levelLoader.portalsT;
		if (portalsT) {
			int pColIndex;
			foreach (Transform child in portalsT) {
				pColIndex = LevelLoader.ColumnIndexOfWorldXPos(child.position.x);
				if (pColIndex == colIndex) {
					foreach (Transform port in child) {
						// Only children whose names contain "PortalOut" are kept. The component is
						// added even when it is missing, which puts null in the list.
						if (port.name.Contains("PortalOut")) {
							portals.Add(port.GetComponent<Portal>());
						}
					}
				}
			}
		}
		return portals;
	}
	public static List<Portal> InPortalsInColumn(int colIndex)
	{
		List<Portal> portals = new List<Portal>();
		GlobalRefs r = Util.GlobalRefs();
		Transform portalsT = r.levelLoader.portalsT;
		if (portalsT) {
			int pColIndex;

			foreach (Transform child in portalsT) {
				pColIndex = LevelLoader.ColumnIndexOfWorldXPos(child.position.x);
				if (pColIndex == colIndex) {
					foreach (Transform port in child) {
						if (port.name.Contains("PortalIn")) {
							portals.Add(port.GetComponent<Portal>());
						}
					}
				}
			}
		}
		return portals;
	}
	// solid tiles
	public static void UpdateSolidTilesAt(List<GameObject> tiles, Vector3 pos)
	{
		// Clearing first lets a caller reuse one list across calls without carrying entries over.
		tiles.Clear();
		foreach (Collider2D col in SolidCollidersAt(pos)) {
			if (col.gameObject.tag.Contains("Tile")) {
				tiles.Add(col.gameObject);
			}
		}
	}

	public static GameObject FirstSolidTileAt(Vector3 pos)
	{
		foreach (Collider2D col in TileUtil.SolidCollidersAt(pos)) {
			if (col.gameObject.tag.Contains("Tile")) {
				return col.gameObject;
			}
		}
		return null;
	}
	public static void UpdateNearbyTiles(List<GameObject> tiles, Vector3 pos) 
	{
		tiles.Clear();
		// The scratch list is refilled by each UpdateSolidTilesAt call. Only its first solid tile
		// is taken, so at most one tile is added per offset in CardinalsScaled.
		List<GameObject> newList = new List<GameObject>();
		foreach(Vector2 vec2 in LayoutUtil.CardinalsScaled) {
			UpdateSolidTilesAt(newList, (Vector3)((Vector2)pos + vec2));
			if (newList.Count > 0) {
				tiles.Add(newList[0]);
			}
		}
	}
	public static void UpdateNearbyGoalTiles(List<GoalTile> goalTiles, Vector3 pos)
	{
		goalTiles.Clear();
		GameObject go = null;
		GoalTile goalTile = null;
		foreach (Vector2 vec2 in LayoutUtil.CardinalsScaled) {
			// An offset with no solid tile, or with a tile that has no GoalTile, adds nothing, so
			// the result can hold fewer entries than there are offsets.
			go = TileUtil.FirstSolidTileAt((Vector3)((Vector2)pos + vec2));
			if (go) {
				goalTile = go.GetComponent<GoalTile>();
			} else {
				goalTile = null;
			}
			if (goalTile) {
				goalTiles.Add(goalTile);
			}
		}
	}

	// flags
	public static List<GameObject> AllFishableTiles()
	{
		List<GameObject> fishTiles = new List<GameObject>();
		foreach (GoalTile goTile in GameObject.FindObjectsOfType<GoalTile>()) {
			if (goTile.fishable) {
				// A tile with no Fallable is kept. A fallable tile is kept only while it is not
				// trapped.
				if (!goTile.fallable || !goTile.fallable.Trapped) {
					fishTiles.Add(goTile.gameObject);
				}
			}
		}
		return fishTiles;
	}

	public static List<FishTile> AllFishTiles()
	{
		if (allFishTiles == null) {
			allFishTiles = new List<FishTile>();
		} else {
			allFishTiles.Clear();
		}
		FishTile fish;
		foreach (GameObject tileGO in GameObject.FindGameObjectsWithTag("FishTile")) {
			fish = tileGO.GetComponent<FishTile>();
			if (fish) {
				allFishTiles.Add(fish);
			}
		}
		return allFishTiles;
	}
	public static void RemoveAllFishes(List<GameObject> goList)
	{
		// Walking backwards means removing at i never shifts an element that has not been visited
		// yet.
		for (int i = goList.Count - 1; i >= 0; i--) {
			if (goList[i].tag == "FishTile") {
				goList.RemoveAt(i);
			}
		}
	}
	public static void RemoveAllCounteredTiles(List<GameObject> goList)
	{
		for (int i = goList.Count - 1; i >= 0; i--) {
			GoalTile goalTile = goList[i].GetComponent<GoalTile>();
			// Only tiles that have a GoalTile with one or more counters are removed. Objects
			// without a GoalTile stay.
			if (goalTile && goalTile.counters > 0) {
				goList.RemoveAt(i);
			}
		}
	}
	public static List<Matchable> AllActiveMatchables()
	{
		List<Matchable> matchables = new List<Matchable>();
		Matchable m;
		foreach (GameObject matchGO in GameObject.FindGameObjectsWithTag("Tile")) {
			m = matchGO.GetComponent<Matchable>();
			if (m) {
				matchables.Add(m);
			}
		}
		return matchables;
	}
	public static List<Matchable> AllMatchables()
	{
		List<Matchable> matchables = new List<Matchable>();
		Matchable m;
		foreach (GameObject matchGO in GameObject.FindGameObjectsWithTag("Tile")) {
			m = matchGO.GetComponent<Matchable>();
			if (m) {
				matchables.Add(m);
			}
		}
		return matchables;
	}
	public static List<Countdownable> AllCountdownables()
	{
		if (countdownables == null) {
			countdownables = new List<Countdownable>();
		} else {
			countdownables.Clear();
		}
		Countdownable countdownable;
		foreach (GameObject matchGO in GameObject.FindGameObjectsWithTag("Tile")) {
			countdownable = matchGO.GetComponent<Countdownable>();
			if (countdownable) {
				countdownables.Add(countdownable);
			}
		}
		return countdownables;
	}
	public static void UpdateAllAvailableMatchables(List<Matchable> list)
	{
		list.Clear();
		Matchable m;
		foreach (GameObject matchGO in GameObject.FindGameObjectsWithTag("Tile")) {
			m = matchGO.GetComponent<Matchable>();
			// Unlike AllMatchables, this keeps only matchables whose Available() is true, and it
			// fills the caller's list instead of allocating one.
			if (m && m.Available()) {
				list.Add(m);
			}
		}
	}
	public static List<GameObject> AllMatchableTilesOfColor(ColorType color)
	{
		List<GameObject> gos = new List<GameObject>();
		foreach(Matchable matchable in AllMatchables()) {
			Colorable colorable = matchable.GetComponent<Colorable>();
			if (colorable && colorable.color == color) {
				gos.Add(matchable.gameObject);
			}
		}
		return gos;
	}
	public static GameObject AnyRandomMatchableTile()
	{
		List<GameObject> matchGOs = AllMatchableTiles();
		if (matchGOs.Count == 0) {
			return null;
		}
		// Random.Range with int arguments excludes the maximum, so with 3 tiles the index is 0, 1
		// or 2.
		return matchGOs[Random.Range(0, matchGOs.Count)];
	}
	// reference from tag
	// call nonalloc
	public static void UpdateActiveFishTiles(List<FishTile> list)
	{
		list.Clear();
		foreach (GameObject tileGO in GameObject.FindGameObjectsWithTag("FishTile")) {
			// Adds the component without a null check, so a "FishTile"-tagged object without
			// FishTile puts null in the list.
			list.Add(tileGO.GetComponent<FishTile>());
		}
	}

	public static List<GameObject> SolidTilesIn(List<GameObject> GOs)
	{
		// Needed because the Bubble check below reads r.goalTypes.
		SetR();		// may be called in awake
		List<GameObject> tiles = new List<GameObject>();
		foreach(GameObject go in GOs) {
			// && binds tighter than ||, so the Bubble exclusion applies only to "FishTile"
			// objects. "Tile" and "BlockingTile" objects are always kept.
			if (go.tag == "Tile" || go.tag =="BlockingTile" ||
				go.tag == "FishTile" && go.GetComponent<GoalTile>().goalType != r.goalTypes.Bubble) {
				tiles.Add(go.gameObject);
			}
		}
		return tiles;
	}
	public static GameObject BubbleAt(Vector3 position)
	{
		foreach (GameObject tile in TileUtil.AllTilesAt(position)) {
			if (tile.name == "TileBubble") {		// hard coded
				return tile;
			}
		}
		return null;
	}
	public static GameObject TileSlotAt(Vector3 pos)
	{
		foreach (GameObject slot in GameObject.FindGameObjectsWithTag("Slot")) {
			// Vector2.Distance ignores z. With a UnitScale of 1, a slot 0.15 units away matches
			// and one 0.25 away does not. The first match in tag order wins.
			if (Vector2.Distance(slot.transform.position, pos) < LayoutUtil.UnitScale * 0.2f) {
				return slot;
			}
		}
		return null;
	}
	public static bool ATileSlotIsIn(List<GameObject> GOs)
	{
		foreach(GameObject go in GOs) {
			if (go.tag == "Slot") {
				return true;
			}
		}
		return false;
	}
	public static List<GameObject> TileSlotsIn(List<GameObject> GOs)
	{
		List<GameObject> tileSlots = new List<GameObject>();
		foreach (GameObject go in GOs) {
			if (go.tag == "Slot") {
				tileSlots.Add(go.gameObject);
			}
		}
		return tileSlots;
		
	}
	public static List<GameObject> TilesIn(List<GameObject> GOs)
	{
		List<GameObject> tiles = new List<GameObject>();
		foreach (GameObject go in GOs) {
			if (go.tag.Contains("Tile")) {
				tiles.Add(go.gameObject);
			}
		}
		return tiles;
	}
	public static int SpawnableGoalTypeCount(GoalType goalType)
	{
		int total = 0;
		GoalTile goalTile;
		// Counts tiles on the board, those tagged "OffBoard", and fish tiles. A GameObject has a
		// single tag, so no object is counted twice across the three loops.
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("Tile")) {
			goalTile = go.GetComponent<GoalTile>();
			if (goalTile && goalType == goalTile.goalType) {
				total++;
			}
		}
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("OffBoard")) {
			goalTile = go.GetComponent<GoalTile>();
			if (goalTile && goalType == goalTile.goalType) {
				total++;
			}
		}
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("FishTile")) {
			goalTile = go.GetComponent<GoalTile>();
			if (goalTile && goalType == goalTile.goalType) {
				total++;
			}
		}
		return total;
	}
	public static List<Matchable> AllAvailMatchablesOfGoalType(GoalType goalType)
	{
		SetR();
		// Goal types that are not colored matchables return an empty list without searching the
		// scene.
		if (!r.goalTypes.GoalTypeIsColoredMatchable(goalType)) {
			return new List<Matchable>();
		}
		List<Matchable> matchers = new List<Matchable>();
		GoalTile goalTile = null;
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("Tile")) {
			goalTile = go.GetComponent<GoalTile>();
			if (goalTile && goalTile.goalType == goalType && goalTile.matchable && goalTile.matchable.Available()) {
				matchers.Add(goalTile.matchable);
			}
		}
		return matchers;
	}
	public static List<GameObject> AllTilesOfGoalType(GoalType goalType)
	{
		SetR();
		List<GameObject> gos = new List<GameObject>();
		bool anyMermaid = goalType == r.goalTypes.AnyMermaid;
		bool anyPrismatic = goalType == r.goalTypes.AnyPrismatic;
		foreach (GoalTile goTile in GameObject.FindObjectsOfType<GoalTile>()) {
			// The else-if chain adds each tile at most once. AnyMermaid matches every mermaid goal
			// type and AnyPrismatic every prismatic one, and any other goal type must match
			// exactly.
			if (anyMermaid && r.goalTypes.GoalTypeIsMermaid(goTile.goalType)) {
				gos.Add(goTile.gameObject);
			} else if (anyPrismatic && r.goalTypes.GoalTypeIsPrismatic(goTile.goalType)) {
				gos.Add(goTile.gameObject);
			} else if (goalType == goTile.goalType) {
				gos.Add(goTile.gameObject);
			}
		}
		return gos;
	}
	public static List<GameObject> TilesOfGoalTypeInTransform(GoalType goalType, Transform transform)
	{
		List<GameObject> gos = new List<GameObject>();
		// Only direct children are checked, not deeper descendants.
		foreach (Transform trans in transform) {
			GoalTile goTile = trans.GetComponent<GoalTile>();
			if (goTile && goTile.goalType == goalType) {
				gos.Add(goTile.gameObject);
			}
		}
		return gos;
	}
	public static List<GameObject> AllSourceFishableTilesForGoalType(GoalType goalType)
	{
		SetR();
		List<GameObject> gos = new List<GameObject>();
		foreach (GoalType gt in r.goalTypes.SourceGoalTilesForGoal(goalType)) {
			// Null entries and source goal types that are not Fishable are skipped. The tiles of
			// each remaining type are appended in order.
			if (gt != null && gt.Fishable) {
				gos.AddRange(AllTilesOfGoalType(gt));
			}
		}
		return gos;
	}
	public static int MermaidsCount()
	{
		int mermaids = 0;
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("Tile")) {
			// Mermaids are recognised by name, both on the board and among "OffBoard" objects.
			if (go.name.Contains("Mermaid")) {
				mermaids++;
			}
		}
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("OffBoard")) {
			if (go.name.Contains("Mermaid")) {
				mermaids++;
			}
		}
		return mermaids;
	}

	public static List<GameObject> AllTilesInBox(Vector3 boxPos, Vector2 boxSize)
	{
		List<GameObject> tilesInBox = new List<GameObject>();
		// The box has no rotation, and a mask of -1 checks every layer.
		Collider2D[] cols = Physics2D.OverlapBoxAll(boxPos, boxSize, 0.0f, -1);
		foreach (Collider2D col in cols) {
			if (col && col.gameObject.tag.Contains("Tile")) {
				tilesInBox.Add(col.gameObject);
			}
		}
		return tilesInBox;
	}
	public static List<GameObject> AllMatchableTiles()
	{
		List<GameObject> matchableTiles = new List<GameObject>();
		foreach (GameObject matchGO in GameObject.FindGameObjectsWithTag("Tile")) {
			if (matchGO.GetComponent<Matchable>()) {
				matchableTiles.Add(matchGO);
			}
		}
		return matchableTiles;
	}

	public static List<GameObject> AllPlaceholdersInLevel(Transform levelT)
	{
		// Expects a child named "BasicTiles" whose children are columns. Each column's direct
		// children are collected as placeholders, column by column.
		Transform basicTransform = levelT.Find("BasicTiles");
		List<GameObject> placeholders = new List<GameObject>();
		foreach (Transform colT in basicTransform) {
			foreach (Transform placeholder in colT) {
				placeholders.Add(placeholder.gameObject);
			}
		}
		return placeholders;
	}
	public static List<Rigidbody2D> AllTileRigidBodies()
	{
		List<Rigidbody2D> rbs = new List<Rigidbody2D>();
		Rigidbody2D rb;
		foreach (GameObject tileGO in GameObject.FindGameObjectsWithTag("Tile")) {
			rb = tileGO.GetComponent<Rigidbody2D>();
			if (rb) {
				rbs.Add(rb);
			}
		}
		foreach (GameObject tileGO in GameObject.FindGameObjectsWithTag("FishTile")) {
			rb = tileGO.GetComponent<Rigidbody2D>();
			if (rb) {
				rbs.Add(rb);
			}
		}
		return rbs;
	}
	public static bool AllFallersAreAtRest()
	{
		Fallable fall;
		foreach (GameObject tileGO in GameObject.FindGameObjectsWithTag("Tile")) {
			fall = tileGO.GetComponent<Fallable>();
			if (fall && fall.Moving) {
				return false;
			}
		}
		return true;
	}
	public static BoostType BoostTypeFromVector3s(List<Vector3> vector3s)
	{
		SetR();
		// Thresholds are checked from largest to smallest: 9 or more positions give the octopus
		// boost, 7 or 8 give the puffer, 5 or 6 give the swordfish, and fewer than 5 give null.
		// For example, 8 positions fail the first test and pass the second.
		if (vector3s.Count >= 9) {
			return r.boosts.PreLevelOctopus;
		} else if (vector3s.Count >= 7) {
			return r.boosts.PreLevelPuffer;
		} else if (vector3s.Count >= 5) {
			return r.boosts.PreLevelSwordfish;
		}
		return null;
	}
	public static List<Vector3> Vector3sFromMatchables(List<Matchable> matchers)
	{
		List<Vector3> vecs = new List<Vector3>();
		foreach (Matchable matchable in matchers) {
			vecs.Add(matchable.transform.position);
		}
		return vecs;
	}

	public static Octopus FirstOctopusInList(List<FishTile> fishes)
	{
		foreach (FishTile fish in fishes) {
			// Returns the octopus of the first fish that has one, in list order.
			if (fish.octopus) {
				return fish.octopus;
			}
		}
		return null;
	}
	public static Sprite SemiRandomUnlockedTileSpriteForTeapot()
	{
		List<Sprite> sprites = AllUnlockedTileSpritesForTeapot();
		int index = Random.Range(0, sprites.Count);
		return sprites[index];
	}
	public static bool IsOverlayTile(GameObject tileGO)
	{
		// Expects the tile to sit two levels below the "OverlayTiles" transform, under an
		// intermediate parent.
		if (tileGO.transform.parent.parent.name == "OverlayTiles") {
			return true;
		}
		return false;
	}
	public static GameObject ConvertTileToTile(GameObject newPrefab, GameObject tileGO, bool reportAndKill = false)
	{
		if (tileGO == null || newPrefab == null) {
			return null;
		}
		SetR();
		// Taken before the new tile is created, so the new object is not in the list of tiles to
		// remove.
		List<GameObject> oldGOs = TileUtil.AllTilesAt(tileGO.transform.position);
		Transform colTrans = r.levelLoader.ColumTransOfWorldPos(tileGO.transform.position);
		// Gives the new tile a sibling index that keeps the column's children in vertical order.
		int sibIndex = TileUtil.SiblingIndexFor(colTrans, tileGO.transform.position);
		GameObject newGO = r.tileCreator.CreateGO(newPrefab, colTrans, tileGO.transform.position, sibIndex);
		if (reportAndKill) {
			GoalTile goalTile = tileGO.GetComponent<GoalTile>();
			r.goalMG.GoalCollected(goalTile.goalType);
			// Destroy takes effect at the end of the frame, so moving the tile out of its column
			// first keeps it out of code that iterates the column's children in the meantime.
			tileGO.transform.SetParent(tileGO.transform.parent.parent);
			GameObject.Destroy(tileGO);
			return newGO;
		}
		GoalTile oldTile;
		foreach (GameObject oldGO in oldGOs) {
			oldTile = oldGO.GetComponent<GoalTile>();
			// Non-overlay goal tiles at the position are always removed. Overlay tiles are removed
			// only when fishable, so other overlays survive the conversion.
			if (!TileUtil.IsOverlayTile(oldGO) && oldTile) {
				oldTile.CollectNow();		// this just kills it
				oldGO.transform.SetParent(oldGO.transform.parent.parent);
			} else if (TileUtil.IsOverlayTile(oldGO) && oldTile && oldTile.fishable) {
				oldTile.CollectNow();
				oldGO.transform.SetParent(oldGO.transform.parent.parent);
			}
		}

		return newGO;
	}
	public static GameObject AddOrReplaceOverlayTileAtSlot(GameObject newPrefab, GameObject tileSlotGO)
	{
		SetR();
		Transform parent = null;
		List<GameObject> oldGOs = TileUtil.AllTilesAt(tileSlotGO.transform.position);
		// If several overlay tiles are found, the parent of the last one is reused.
		foreach (GameObject oldGO in oldGOs) {
			if (TileUtil.IsOverlayTile(oldGO)) {
				parent = oldGO.transform.parent;
				GameObject.Destroy(oldGO);
			}
		}
		if (!parent) {
			// With no existing overlay, the new tile goes under the first child of the overlay
			// root.
			parent = r.levelLoader.overlayT.GetChild(0);
		}
		GameObject newGO = r.tileCreator.CreateGO(newPrefab, parent, tileSlotGO.transform.position, -1);
		Vector3 localPos = newGO.transform.localPosition;
		// Casting to Vector2 sets the local z to zero, and x and y stay unchanged.
		newGO.transform.localPosition = (Vector2)localPos;
		return newGO;
	}
	public static bool SlotIsBubbleable(GameObject slotGO)
	{
		Slot slot = slotGO.GetComponent<Slot>();
		if (slot) {
			// A slot targeted by a swimmer is refused before any tiles are checked.
			if (slot.TargetedBySwimmer) {
				return false;
			}
		}
		List<GameObject> tiles = AllTilesAt(slotGO.transform.position);
		foreach (GameObject tile in tiles) {
			// The slot itself and portals are ignored. Any other overlay tile or non-collectable
			// tile at the position refuses the slot, and an otherwise empty slot passes.
			if (tile.tag != "Slot" && !tile.name.Contains("Portal")) {
				if (IsOverlayTile(tile)) {
					return false;
				}
				if (!IsCollectable(tile)) {
					return false;
				}
			}
		}
		return true;
	}
	public static bool IsCollectable(GameObject tile)
	{
		// Non-collectable tiles are identified by exact name, or by names containing "Nest" or
		// "Portal".
		if (tile.name == "TileClamGun" || tile.name == "TilePearlOyster" || tile.name == "TileBeluga" ||
			tile.name == "TileBG" || tile.name.Contains("Nest") || tile.name.Contains("Portal")) {
			return false;
		}
		return true;
	}
	public static int SiblingIndexFor(Transform testTrans, Vector3 worldPos)
	{
		int index = 0;
		// Assumes the children are ordered from top to bottom. It keeps the index of the last
		// child above half a unit below worldPos and stops at the first lower one. With a
		// UnitScale of 1, worldPos.y of 3 and children at y 5, 4, 3, 2, the cutoff is 2.5 and the
		// result is 2. If the first child is already lower, the result is 0.
		foreach (Transform child in testTrans) {
			if (child.position.y > worldPos.y - LayoutUtil.UnitScale * 0.5f) {
				index = child.GetSiblingIndex();
			} else {
				break;
			}
		}
		return index;
	}
	public static List<Sprite> AllUnlockedTileSpritesForTeapot()
	{
		SetR();
		List<Sprite> sprites = new List<Sprite>();
		foreach(GoalType goalType in r.goalTypes.AllTeapotableGoalTypes) {
			int levelIndex = r.levelGoals.FirstLevelWithGoalType(goalType);
			// A goal type is unlocked when its first level is at or below the highest scored
			// level. With a highest scored level of 4, first levels up to 4 are included.
			if (levelIndex < r.score.HighestScoredLevel() + 1) {
				sprites.Add(goalType.iconSprite);
			}
		}
		// One color is drawn for the current level and shared by all four swaps below. Each
		// multicolor sprite is removed and its colored version appended at the end of the list.
		ColorType matchableColor = Util.GlobalRefs().matchableMG.RandomMatchableColorForCurrentLevel();
		if (sprites.Contains(r.sprites.OctopusMulticolor)) {
			sprites.Remove(r.sprites.OctopusMulticolor);
			sprites.Add(r.sprites.OctopusOfColor(matchableColor));
		} 
		if (sprites.Contains(r.sprites.PrismaticWild)) {
			sprites.Remove(r.sprites.PrismaticWild);
			sprites.Add(r.sprites.PrismaticOfColor(matchableColor));
		}
		if (sprites.Contains(r.sprites.BarnacleRainbow)) {
			sprites.Remove(r.sprites.BarnacleRainbow);
			sprites.Add(r.sprites.BarnacleOfColor(matchableColor));
		}
		if (sprites.Contains(r.sprites.Countdown)) {
			sprites.Remove(r.sprites.Countdown);
			sprites.Add(r.sprites.CountdownOfColor(matchableColor));
		}
		return sprites;
	}

	public static List<GameObject> MatchablePlaceholdersIn(List<GameObject> placeholders)
	{
		List<GameObject> tiles = new List<GameObject>();
		SetR();
		SpriteRenderer sprRend;
		foreach (GameObject go in placeholders) {
			sprRend = go.GetComponent<SpriteRenderer>();
			// Placeholders without a SpriteRenderer are skipped. The others are kept when their
			// sprite counts as a matchable sprite.
			if (sprRend && r.sprites.IsMatchableSprite(sprRend.sprite)) {
				tiles.Add(go);
			}
		}
		return tiles;
	}
	
}
