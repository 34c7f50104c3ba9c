/*
 * Keeps one column of tiles filled. It matches the tiles under a level column transform to this
 * object's child slots. On Start the slots are split into groups at portal boundaries. Then, every
 * second LateUpdate unless the column is locked, it checks for missing or raised tiles and walks
 * each group from its bottom slot upward, telling movable tiles which slot to fall to. Gaps at the
 * top are filled by spawning a pooled tile above the column, or, for a group that begins at an out
 * portal, by asking that portal to warp a tile in.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Attach one script per column. Will keep all spaces in the column full appropriately.
/// </summary>
public class ColumnSorterSpawner : MonoBehaviour {

  /// <summary>
  /// Child transforms of this object in sibling order; index 0 is treated as the top slot, both for
  /// the spawn point and for the refill check in LateUpdate.
  /// </summary>
  public List<Transform> AllSpacesT { get; private set; }
  public List<SortableColumnGroup> SortableGroups { get; private set; }

  private GlobalRefs r;
  private Transform tilesColumnT;
  private Vector3 myDropPos;
  /// <summary>
  /// Column index derived from world x in Awake; used for lock checks, portal lookup and tile
  /// spawning.
  /// </summary>
  private int myIndex;

  private List<Portal> outPortals;
  private List<Portal> inPortals;

  private int frameCounter;
  /// <summary>
  /// The sorting check in LateUpdate runs once per this many frames, so with 2 it runs every other
  /// frame.
  /// </summary>
  private int everyXFrames = 2;

  // Startup

  void Awake() {
    r = Util.GlobalRefs();
    myIndex = LevelLoader.ColumnIndexOfWorldXPos(transform.position.x);
  }

  private void Start() {
    outPortals = TileUtil.OutPortalsInColumn(myIndex);
    inPortals = TileUtil.InPortalsInColumn(myIndex);

    SetSpaces();
    // Holds the tile objects; child 0 is compared against the top slot and new tiles are inserted
    // at index 0, so sibling order is read as top to bottom.
    tilesColumnT = Util.GlobalRefs().levelLoader.BaseColumnTAtLocalX(transform.localPosition.x);

    if (AllSpacesT.Count > 0) {
      // Spawn point derived from the top slot; left at zero when there are no slots, in which case
      // SetSpaces has already queued this object for destruction.
      myDropPos = LayoutUtil.PosN(AllSpacesT[0].transform.position, 3);
    }
  }

  void SetSpaces() {
    AllSpacesT = new List<Transform>();
    SortableGroups = new List<SortableColumnGroup>();

    bool hasInPortal = false;
    foreach (Transform childT in transform) {
      AllSpacesT.Add(childT);

      // The first group records a portal only if the very first slot has an out portal on it.
      if (SortableGroups.Count == 0) { //if first, always add
        SortableGroups.Add(new SortableColumnGroup(PortalOutAt(childT)));
      }
      else if ((PortalOutAt(childT) != null && !LastGroupEmpty()) || hasInPortal) { // don't store, increment if was out portal
        SortableGroups.Add(new SortableColumnGroup(PortalOutAt(childT)));
        hasInPortal = false;
      }

      SortableGroups[SortableGroups.Count - 1].Slots.Add(childT); //add to last one

      if (PortalInAt(childT) != null) {
        hasInPortal = true;
      }
    }

    // print warning if none found
    if (AllSpacesT.Count == 0) {
      if (Debug.isDebugBuild) { Debug.LogWarning("Couldn't set SpacesT on " + gameObject.name); }
      // Unity defers Destroy to the end of the frame, so Start still finishes running for this
      // object.
      Destroy(gameObject);
    }
  }

  private bool LastGroupEmpty() {
    if (SortableGroups.Count == 0) {
      return true;
    }
    else if (SortableGroups[SortableGroups.Count - 1].Slots.Count == 0) {
      return true;
    }
    else {
      return false;
    }
  }

  // Moving

  void LateUpdate() {
    // While the column is locked nothing sorts and the frame counter does not advance.
    if (r.tileLocking.ColumnLocked(myIndex)) { return; }

    frameCounter++;
    if (frameCounter >= everyXFrames) {
      // Sorting is triggered when there are fewer tiles than slots, or when tile 0 sits above the
      // top slot, as a freshly spawned tile at the drop point does.
      frameCounter = 0;
      // if child count has changed, or if our top-most spot isn't filled by a bubble, start sorting 
      if (tilesColumnT.childCount < AllSpacesT.Count ||
          tilesColumnT.childCount > 0 && (tilesColumnT.GetChild(0).position.y > AllSpacesT[0].position.y)) {
        UpdateFallerTargets();
      }
    }
  }

  public void UpdateFallerTargets() {
    for (int i = 0; i < SortableGroups.Count; ++i) {
      UpdateFallerTargets(SortableGroups[i].Slots, SortableGroups[i].OutPortal, i);
    }
  }

  /// <summary>
  /// childI starts at the lowest tile at or above the group's bottom slot, then slots and tiles are
  /// walked upward together, one tile per slot; at most one tile is spawned per call, and portal
  /// groups stop at the first gap after requesting a warp.
  /// </summary>
  private void UpdateFallerTargets(List<Transform> slotsGroupT, Portal groupPortal = null, int groupIndex = 0) {
    bool spawnedOne = false;
    int childI;
    Transform bTransAtTop = FirstTileAtOrAbove(slotsGroupT[slotsGroupT.Count - 1]);
    if (bTransAtTop) {
      childI = bTransAtTop.GetSiblingIndex();
    }
    else {
      childI = -1;
    }

    for (int slotI = slotsGroupT.Count - 1; slotI >= 0; slotI--) {
      // never found anything to fill you, so spawn something
      if (childI < 0) {
        if (groupPortal != null) {
          groupPortal.TryWarpOneTile();
          return;
        }
        else {
          SpawnNewTile();
          spawnedOne = true;
          // The spawned tile became child 0, so the index moves from -1 to 0.
          childI++;
        }
      }

      // For lower groups, a tile more than one unit above the group's top slot lies beyond the
      // group, so the walk stops rather than pulling it across.
      if (groupIndex > 0 && TileIsAboveMyGroup(slotsGroupT, tilesColumnT.GetChild(childI))) {
        if (groupPortal != null) { groupPortal.TryWarpOneTile(); }
        return;
      }

      if (tilesColumnT.childCount == 0) { return; }

      // test if the fallable in this slot can move
      var fallable = tilesColumnT.GetChild(childI).GetComponent<Fallable>();
      if (fallable && fallable.CanMove()) {
        fallable.TryStartMoving((Vector2)slotsGroupT[slotI].localPosition);
      }
      else {
        // A blocked tile: find the slot it occupies, and if that slot is in this group jump slotI
        // there, so the next pass targets the slot above it.
        Transform newSlot = SlotAt(tilesColumnT.GetChild(childI));
        if (slotsGroupT.Contains(newSlot)) {
          slotI = slotsGroupT.IndexOf(newSlot); // done checking this slot
        }
      }

      childI--;
      if (spawnedOne) { return; }
    }
  }

  private bool TileIsAboveMyGroup(List<Transform> myGroup, Transform tileT) {
    return tileT.position.y > myGroup[0].position.y + LayoutUtil.UnitScale;
  }

  private Transform SlotAt(Transform trans) {
    foreach (Transform slotT in AllSpacesT) {
      // Matches by rounded local y, so e.g. 2.4 and 1.6 both count as 2.
      if (Mathf.RoundToInt(slotT.localPosition.y) == Mathf.RoundToInt(trans.localPosition.y)) {
        return slotT;
      }
    }

    // If not found
    return ClosestSlotTo(trans);
  }

  // fall back method
  private Transform ClosestSlotTo(Transform trans) {
    if (Debug.isDebugBuild) { Debug.LogWarning("Falling Back to Closest Slot"); }
    // Compares world y distance; on a tie the earlier slot is kept.
    Transform closest = AllSpacesT[0];
    foreach (Transform t in AllSpacesT) {
      // if this is closer than the previous closest one, choose this instaed
      if (YDelta(trans, t) < YDelta(trans, closest)) {
        closest = t;
      }
    }

    return closest;
  }
  
  private Transform FirstTileAtOrAbove(Transform trans) {
    if (tilesColumnT.childCount == 0) {
      return null;
    }

    // Scans from the last child upward and returns the lowest tile whose y is at or above the
    // given transform.
    for (int i = tilesColumnT.childCount - 1; i >= 0; --i) {
      if (tilesColumnT.GetChild(i).position.y >= trans.position.y) {
        return tilesColumnT.GetChild(i);
      }
    }

    return null;
  }

  private float YDelta(Transform t1, Transform t2) {
    return Mathf.Abs(t1.position.y - t2.position.y);
  }

  public void SpawnNewTile() {
    GameObject newTileGO = r.offboardTilePicker.CreateTileFromPool(myDropPos, myIndex);
    // First sibling so the sort treats it as the topmost tile.
    newTileGO.transform.SetAsFirstSibling();
  }

  private Portal PortalOutAt(Transform testT) {
    foreach (Portal outPortal in outPortals) {
      // A portal counts as sitting at a slot when within 0.2 of a unit of it.
      if (Vector3.Distance(outPortal.transform.position, testT.position) < LayoutUtil.UnitScale * .2f) {
        return outPortal;
      }
    }
    return null;
  }

  private Portal PortalInAt(Transform testT) {
    foreach (Portal inPortal in inPortals) {
      if (Vector3.Distance(inPortal.transform.position, testT.position) < LayoutUtil.UnitScale * .2f) {
        return inPortal;
      }
    }
    return null;
  }
}
