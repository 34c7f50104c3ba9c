/*
 * Turns a spined urchin into a normal one when collection is attempted with zero counters. The
 * sprite, name and goal type change, then this component removes itself.
 */
using UnityEngine;

public class UrchinSpined : MonoBehaviour {
    GoalTile goalTile;
    SpriteRenderer sr;
    
    private void Awake()
    {
        goalTile = GetComponent<GoalTile>();
        sr = transform.GetChild(0).GetComponent<SpriteRenderer>();
    }

    public void CollectionAttempted(int counters)
    {
        if(counters > 0)
        {
            Debug.LogWarning("Check counters");
            return;
        }
        ConvertMyselfToNormalUrchin();
    }

    void ConvertMyselfToNormalUrchin()
    {
        sr.sprite = goalTile.r.sprites.Urchin;
        gameObject.name = "TileUrchin";
        goalTile.SetGoalTypeFromGOName();
        Destroy(this);
    }
}
