/*
 * Keeps a goal tile's weak state in step with the board after every move. When collected, it tells
 * each solid tile at its position that it is untrapped.
 */
using UnityEngine;
using System.Collections.Generic;

public class Trap : MonoBehaviour
{
    GoalTile goalT;

    private void Awake()
    {
        goalT = GetComponent<GoalTile>();
    }

    void Start()
    {
        MovesManager.OnMoved += UpdateWeakStatus;
        UpdateWeakStatus();
    }

    private void OnDestroy()
    {
        // OnMoved is a static event, so unsubscribing here stops calls into a destroyed object.
        MovesManager.OnMoved -= UpdateWeakStatus;
    }

    public void UpdateWeakStatus()
    {
        goalT.SetNearbyWeak(TileUtil.MatchableAt(transform.position) == null);
    }

    public void Collected()
    {
        UnTrapTiles();
    }

    void UnTrapTiles()
    {
        List<GameObject> tiles = TileUtil.SolidTilesAt(transform.position);
        foreach(GameObject go in tiles)
        {
            go.SendMessage("UnTrapped", SendMessageOptions.DontRequireReceiver);
        }
    }
}
