/*
 * Loads a numbered level prefab from Resources under this object, rebuilds its placeholders into
 * real tiles, and indexes its columns so other code can map world positions to column transforms.
 * LoadLevel runs a fixed sequence: it destroys the previous level, instantiates the new one,
 * positions and centers it, converts portals, builds background and real tiles for the BasicTiles
 * columns, tiles the OverlayTiles columns, removes leftover empty tiles, then raises OnLoaded and
 * OnStarted. Column lookups share the static horizontal offset set during centering. The vertical
 * position is recomputed whenever the orientation changes.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelLoader : MonoBehaviour {
    public delegate void LevelLoadedAction();
    /// <summary>
    /// Raised before the ad-continue flag is reset and the goals dialog is shown; OnStarted is
    /// raised last.
    /// </summary>
    public static event LevelLoadedAction OnLoaded;

    public delegate void LevelStartedAction();
    public static event LevelStartedAction OnStarted;

    private GlobalRefs r;
    [System.NonSerialized] public GameObject currentLevelGO;
    public int CurrentLevelNumber { get; private set; }
    public GameObject CurrentLevelPrefabDontModify { get; private set; }
    public Transform baseT, overlayT, portalsT;
    private float levelYOffset;
    public bool PlayerAdContinuedOnceCurrentLevel { get; private set; }
    /// <summary>
    /// Nine slots, one per column index 0 to 8 from ColumnIndexOfWorldXPos, filled by the Assign
    /// methods during LoadLevel.
    /// </summary>
    public Transform[] bgColTs = new Transform[9];
    public Transform[] colTs = new Transform[9];
    public Transform[] overlayColTs = new Transform[9];
    /// <summary>
    /// Static so the static ColumnIndexOfWorldXPos can use it; set by CenterLevelHorizontally for
    /// the level loaded last.
    /// </summary>
    private static float currentLevelXOffset;

    void Awake() {
        SetRefs();
        OrientationChangeCallback.OnOrientationChanged += SetCurrentLevelYPos;
    }
    void OnDestroy() {
        OrientationChangeCallback.OnOrientationChanged -= SetCurrentLevelYPos;
    }
    private void SetCurrentLevelYPos() {
        if (currentLevelGO == null) { return; }
        // The level root is placed this far below the main camera, scaled from units to world
        // space.
        levelYOffset = (r.mapCamera.CameraYOffset + 0.1f) * LayoutUtil.UnitScale;
        currentLevelGO.transform.position = new Vector3(0f, Camera.main.transform.position.y - levelYOffset, 0f);
    }
    private void SetRefs() {
        r = Util.GlobalRefs();
    }
    public void PlayerAdContinued() {
        PlayerAdContinuedOnceCurrentLevel = true;
    }
    /// <summary>
    /// Only when a level exists are its number and prefab reset and a tutorial completion
    /// attempted.
    /// </summary>
    public void TryKillCurrentLevel() {
        if (currentLevelGO) {
            Destroy(currentLevelGO);
            CurrentLevelNumber = 0;
            CurrentLevelPrefabDontModify = null;
            r.lvTuts.TryCompleteTutorial();
        }
    }
    public bool PrefabExistsForLevel(int levelNumber) {
        // A failed Resources.Load returns null, which the Unity object check treats as false.
        if (Resources.Load(Util.LevelPath(levelNumber))) {
            return true;
        }
        return false;
    }
    public void LoadLevel(int levelNumber) {
        SetRefs();
        TryKillCurrentLevel();
        CurrentLevelNumber = levelNumber;
        currentLevelGO = Instantiate(Resources.Load(Util.LevelPath(levelNumber)), 
                                                    transform, false) as GameObject;
        // Keeps the loaded asset itself, apart from the instance, as a read-only reference.
        CurrentLevelPrefabDontModify = Resources.Load(Util.LevelPath(levelNumber)) as GameObject;
        // Order matters: SetCurrentLevelYPos sets x to 0, and centering then adds its offset;
        // swapping them would discard the offset.
        SetCurrentLevelYPos();
        CenterLevelHorizontally(currentLevelGO);
        
        portalsT = currentLevelGO.transform.Find("Portals");
        if (portalsT) { ConvertPortals(portalsT); }

        baseT = currentLevelGO.transform.Find("BasicTiles");
        if (baseT) {
            AssignBaseColumnTranforms(baseT);
            // Background tiles are built from the placeholders before PlaceTiles destroys them.
            PlaceBGTiles(baseT);
            PlaceTiles(baseT);
        } else { Debug.LogWarning("No baseT!"); }
        
        overlayT = currentLevelGO.transform.Find("OverlayTiles");
        if (overlayT) {
            AssignOverlayColumnTranforms(overlayT);
            PlaceTiles(overlayT);
        }
        // Shifts the overlay 0.06 toward negative z relative to the level root.
        if (overlayT) { overlayT.localPosition = new Vector3(0f, 0f, -0.06f); }
        if (baseT) { RemoveEmptyTiles(baseT); }
        FinishedLoading();
    }
    private void FinishedLoading() {
        if (OnLoaded != null) { OnLoaded(); }
        // Reset after the OnLoaded handlers run, so those handlers still see the previous value.
        PlayerAdContinuedOnceCurrentLevel = false;
        r.levelGoalsDialog.ShowAndHide(CurrentLevelNumber);
        // Level-start analytics are only logged outside the editor.
        if (!Application.isEditor) {AnalyticsUtil.LogLevelStarted(CurrentLevelNumber);}
        if (OnStarted != null) { OnStarted(); }
    }
    private void RemoveEmptyTiles(Transform t) {
        foreach (Transform column in t) {
            foreach (Transform tile in column) {
                if (tile.name == "TileEmpty") { Destroy(tile.gameObject); }
            }
        }
    }
    private void AssignBaseColumnTranforms(Transform t) {
        foreach (Transform column in t) {
            int colIndex = ColumnIndexOfWorldXPos(column.position.x);
            colTs[colIndex] = column;
        }
    }
    private void AssignOverlayColumnTranforms(Transform t) {
        foreach (Transform column in t) {
            int colIndex = ColumnIndexOfWorldXPos(column.position.x);
            overlayColTs[colIndex] = column;
        }
    }
    private void AssignBGColumnTranforms(Transform t) {
        foreach (Transform column in t) {
            int colIndex = ColumnIndexOfWorldXPos(column.position.x);
            bgColTs[colIndex] = column;
        }
    }
    private void PlaceTiles(Transform t) {
        foreach (Transform column in t) {       // convert from  prefab placeholders to actual tiles
            // Only active placeholders are recorded, so deactivated ones are dropped when the
            // column is rebuilt.
            List<KeyValuePair<Vector3, Sprite>> spritesOfColumn = new List<KeyValuePair<Vector3, Sprite>>();
            foreach (Transform tile in column) {
                if (tile.gameObject.activeSelf) {
                    // Warns but still records the tile with a null sprite.
                    if (tile.GetComponent<SpriteRenderer>().sprite == null) { Debug.LogWarning("null sprite on " + tile.name); }
                    spritesOfColumn.Add(new KeyValuePair<Vector3, Sprite>(tile.position, tile.GetComponent<SpriteRenderer>().sprite));
                }
            }
            // Destroys in reverse with DestroyImmediate so child indices stay valid and the column
            // is empty before new tiles are created under it.
            for (int i = column.childCount - 1; i >= 0; i--) {
                DestroyImmediate(column.GetChild(i).gameObject);
            } // clear out empty and deactivated tiles
            foreach (KeyValuePair<Vector3, Sprite> pair in spritesOfColumn) {
                // Recreates each tile at its placeholder's world position and sprite, parented to
                // the same column.
                r.tileCreator.CreateTile(pair.Key, pair.Value, column);
            }
        }
    }
    private void ConvertPortals(Transform t) {
        foreach (Transform column in t) {
            foreach (Transform portal in column) {
                r.tileCreator.ConvertPortalPlaceholder(portal);
            }
        }
    }
    private void PlaceColumnStops(Transform t) {
        // Adds one stop per non-empty column, placed at the LayoutUtil.PosS of its lowest child.
        Transform stopsParentT = new GameObject("Stops").transform;
        stopsParentT.SetParent(currentLevelGO.transform, false);
        foreach (Transform column in t) {
            if (column.childCount > 0) {
                Vector3 BGColumnPos = LayoutUtil.PosS(LayoutUtil.LowestTransInTrans(column).position);
                r.tileCreator.CreateGO(r.prefabs.columnStop, stopsParentT, BGColumnPos);
            }
        }
    }
    private void PlaceBGTiles(Transform t) {
        // Builds a BG hierarchy mirroring the base columns: each BG column sits at its base
        // column's world position and gets one tileBG per active tile, then is indexed into
        // bgColTs.
        Transform BGParentT = new GameObject("BG").transform;
        BGParentT.SetParent(currentLevelGO.transform, false);
        foreach (Transform column in t) {
            Transform BGColumnT = new GameObject("Column").transform;
            BGColumnT.SetParent(BGParentT, false);
            BGColumnT.position = column.position;

            foreach (Transform tile in column) {
                if (tile.gameObject.activeSelf) {
                    r.tileCreator.CreateGO(r.prefabs.tileBG, BGColumnT, tile.position);
                }
            }
            BGColumnT.gameObject.AddComponent<ColumnSorterSpawner>();
        }
        AssignBGColumnTranforms(BGParentT);
    }
    public Transform ColumTransOfWorldPos(Vector3 pos) {
        int index = ColumnIndexOfWorldXPos(pos.x);
        // Returns null with a warning when the rounded index falls outside the nine slots.
        if (index >= 0 && index < colTs.Length) {
            return colTs[index];
        }
        Debug.LogWarning("index of " + index + " out of range. colT.Length: " + colTs.Length);
        return null;
    }
    public Transform OverlayColumTransOfWorldPos(Vector3 pos) {
        int index = ColumnIndexOfWorldXPos(pos.x);
        return overlayColTs[index];
    }
    public Transform BGColumTransOfWorldPos(Vector3 pos) {
        int index = ColumnIndexOfWorldXPos(pos.x);
        return bgColTs[index];
    }
    public LevelDataType CurrentLevelGoals() {
        return GoalsForLevelNumber(CurrentLevelNumber);
    }
    public LevelDataType GoalsForLevelNumber(int levelNumber) {
        // The goals list is indexed directly by level number.
        return r.levelGoals.lvGoals[levelNumber];
    }
    public int CurrentLevelMovesCount() {
        return CurrentLevelGoals().moves;
    } 
    public Transform BaseColumnTAtLocalX(float localXPos) {
        foreach (Transform columnT in baseT) {
            // Both values are rounded, so positions within half a unit match; the first match
            // wins, and null is returned if none does.
            if (Mathf.RoundToInt(columnT.localPosition.x) == Mathf.RoundToInt(localXPos)) {
                return columnT;
            }
        }
        return null;
    }
    private void CenterLevelHorizontally(GameObject levelGO) {
        Transform t = levelGO.transform;
        // Child 0 is taken as the tile container, and its first and last children as the leftmost
        // and rightmost columns.
        Transform basicT = t.GetChild(0);
        float leftXPos = basicT.GetChild(0).position.x;
        float rightXPos = basicT.GetChild(basicT.childCount - 1).position.x;
        // The offset moves the column midpoint to x 0, e.g. left 1 and right 9 give an offset of
        // -5.
        currentLevelXOffset = (leftXPos + rightXPos) * -0.5f;
        t.position = new Vector3(t.position.x + currentLevelXOffset, t.position.y, t.position.z);
    }
    public static int ColumnIndexOfWorldXPos(float xPos) {
        // Adding 4 makes the middle column index 4; for example, with a zero offset, an x of 2 ×
        // UnitScale gives index 6. Out-of-range results are only logged and still returned.
        int index = Mathf.RoundToInt((xPos + currentLevelXOffset) / LayoutUtil.UnitScale) + 4;
        if (index < 0 || index > 8) { Debug.LogWarning("index " + index + " x pos: " + xPos); }
        return index;
    }
    public static Coords CoordsOfWorldLocalXYPos(float xWorld, float yLocal) {
        return new Coords(ColumnIndexOfWorldXPos(xWorld), LayoutUtil.RowIndexOfLocalYPos(yLocal));
    }
    public Vector2 VectorToLevelCenter(Vector3 fromPosition) {
        if (currentLevelGO != null) {
            // The result is the 2D vector from fromPosition to the level root, or zero when no
            // level is loaded.
            return (Vector2)currentLevelGO.transform.position - (Vector2)fromPosition;
        }
        else { return Vector2.zero; }
    }
}
