/*
 * Tracks which of the nine board columns are locked while gatherers or projectiles are active in
 * them, and mirrors that state onto the Locked flag of each Fallable child of the column's base
 * transform. Each level load clears the tracking state, then maps the level's base transforms to
 * columns by world x position. Adding a gatherer or projectile locks its columns. Removing one
 * unlocks a column only when no remaining gatherer or projectile still claims it, after which that
 * column's ColumnSorterSpawner refreshes its faller targets.
 */
using System.Collections.Generic;
using UnityEngine;

public class TileLocking : MonoBehaviour 
{
    private GlobalRefs r;
    private List<Projectile> activeProjectiles = new List<Projectile>();
    /// <summary>
    /// Maps each gatherer to the column it was in when added, so later movement does not change
    /// which column its removal releases.
    /// </summary>
    private Dictionary<GameObject,int> activeGathering = new Dictionary<GameObject, int>();
    /// <summary>
    /// Indexed by column and the same length as columnLocked; entries are only overwritten on level
    /// load.
    /// </summary>
    private Transform[] baseColumns = new Transform[9];
    public bool[] columnLocked = new bool[9];

    private void Awake()
    {
        r = Util.GlobalRefs();
        // The static event is unsubscribed in OnDestroy so it never calls into a destroyed
        // component.
        LevelLoader.OnLoaded += SetCurrentLevelColumnTransforms;
    }

    private void OnDestroy()
    {
        LevelLoader.OnLoaded -= SetCurrentLevelColumnTransforms;
    }

    private void DebugReportLockedColumns () 
    {
        Debug.Log("Columns locked = " + ColumnsLockedCount());
        Debug.Log("Active Projectiles = " + activeProjectiles.Count);
    }

    public int ColumnsLockedCount()
    {
        int columnsLocked = 0;
        foreach (bool colLocked in columnLocked)
        {
            if(colLocked) columnsLocked ++;
        }

        return columnsLocked;
    }

    public void SetCurrentLevelColumnTransforms () 
    {
        ResetAllForNewLevel();
        if (!r.levelLoader.baseT) return;

        foreach (Transform baseT in r.levelLoader.baseT)
            {
                // The index is not range-checked here, so it must fall within 0 to 8.
                int colIndex = LevelLoader.ColumnIndexOfWorldXPos(baseT.position.x);
                baseColumns[colIndex] = baseT;
            } 
    }

    private void ResetAllForNewLevel () 
    {
        activeProjectiles.Clear();
        activeGathering.Clear();
        for (int i = 0; i < columnLocked.Length; i++)
        {
            columnLocked[i] = false;
        }
    }

    public void AddGathererTryLockColumn(GameObject gatherer)
    {
        // Adding a gatherer that is already tracked is ignored, so it cannot hold a column twice.
        if(gatherer && !activeGathering.ContainsKey(gatherer)) 
        {
            int colIndex = LevelLoader.ColumnIndexOfWorldXPos(gatherer.transform.position.x);
            activeGathering.Add(gatherer, colIndex);
            TryLockOneColumn(colIndex);
        }
        
    }

    public void AddProjectileTryLockColumns(Projectile projectile, List<int> lockColumns)
    {

        if (!projectile) return;
        // A repeated add returns before locking, so columns passed with the second call are
        // ignored.
        if (activeProjectiles.Contains(projectile)) return;

        activeProjectiles.Add(projectile);
        // ProjectileInColumn later reads the projectile's own lockColumns field, not this
        // argument, when deciding whether a column stays locked.
        foreach (int colIndex in lockColumns)
        {
            TryLockOneColumn(colIndex);
        }



    }

    public void RemoveGathererTryUnlockColumn(GameObject gatherer) 
    {
        int colIndex = 0;
        // ReferenceEquals skips Unity's destroyed-object check, so a gatherer destroyed while
        // still tracked can still be looked up and its column released.
        if(!ReferenceEquals(gatherer, null) && activeGathering.ContainsKey(gatherer)) 
        {
            colIndex = activeGathering[gatherer];
            activeGathering.Remove(gatherer);
        }
        else {
            // An untracked or null gatherer changes no column; only null projectile entries are
            // pruned.
            TryClearDeadProjectiles();
            return;
        }
    
        TryUnlockOneColumn(colIndex);
            
         
    }

    public void RemoveProjectileTryUnlockColumns(Projectile projectile, List<int> lockColumns) {
        // The projectile is removed first so ProjectileInColumn no longer counts it when the
        // columns are checked.
        TryRemoveProjectile(projectile);
        foreach (int colIndex in lockColumns)
        {
            TryUnlockOneColumn(colIndex);
        }
    }

    private void TryUnlockOneColumn(int colIndex)
    {
        // If column 3 is held by both a gatherer and a projectile, removing the projectile leaves
        // it locked until the gatherer is removed too.
        if(GathererInColumn(colIndex)) return;
        if(ProjectileInColumn(colIndex)) return;
        
        UnlockOneColumn(colIndex);
    }

    private bool ProjectileInColumn (int colIndex)
    {
        foreach (Projectile projectile in activeProjectiles)
        {
            if (projectile.lockColumns.Contains(colIndex))
            {
                return true;
            }
        }

        return false;
    }

    private bool GathererInColumn (int colIndex)
    {
        foreach (KeyValuePair<GameObject,int> pair in activeGathering)
        {
            if(pair.Value == colIndex) return true;
        }

        return false;
    }
    
    private void TryLockOneColumn(int colIndex)
    {
        // colIndex must be 0 to 8 here, since columnLocked is indexed before LockOneColumn's range
        // check.
        if (!columnLocked[colIndex])
        {
            LockOneColumn(colIndex);
        }
    }

    private void LockOneColumn(int colIndex)
    {
        if (colIndex < 0 || colIndex >= baseColumns.Length)
        {
            return;
        }

        // With no base transform mapped, the column is not marked locked, so a later add tries
        // again.
        if(baseColumns[colIndex] == null) return;

        columnLocked[colIndex] = true;
        Fallable fallable = null;
        // Enumerating a Transform yields only its direct children.
        foreach (Transform tile in baseColumns[colIndex])
        {
            fallable = tile.GetComponent<Fallable>();
            if (fallable) 
            {
                fallable.Locked = true;
            }
        }
       
    }

    private void UnlockOneColumn(int colIndex)
    {
        if(baseColumns[colIndex] == null) return;

    columnLocked[colIndex] = false;
    Fallable fallable = null;
    foreach (Transform tile in baseColumns[colIndex])
    {
        fallable = tile.GetComponent<Fallable>();
        if (fallable) 
            {
                fallable.Locked = false;
            }
    }
    // Requires bgColTs to hold a ColumnSorterSpawner for this column index.
    r.levelLoader.bgColTs[colIndex].GetComponent<ColumnSorterSpawner>().UpdateFallerTargets();
    
    }

    public bool ColumnLocked(int colIndex)
    {
        if (columnLocked[colIndex])
        {
            return true;
        }

        return false;
    }

    private void TryRemoveProjectile(Projectile projectile)
    {
        if(projectile && activeProjectiles.Contains(projectile)) 
        {
            activeProjectiles.Remove(projectile);
        
        }
        else {
            TryClearDeadProjectiles();
        }
    
    }

    private void TryClearDeadProjectiles()
    {
        // Iterates backwards so RemoveAt does not skip the element after a removed one; == null
        // also matches destroyed Unity objects.
        for (int i = activeProjectiles.Count -1; i > -1; i--)
        {
            if(activeProjectiles[i] == null)
            {
                activeProjectiles.RemoveAt(i);
            }
        }
    }
}
