/*
 * Makes a tile take part in colour matching. Pressing on a tile, or dragging onto one, that has at
 * least one same-colour available neighbour makes its whole connected group glow, and a mouse
 * release then turns that group into a match through the matchable manager. The group is found by
 * a depth-first flood from this tile over its cardinal neighbours of the same colour, skipping
 * trapped tiles and neighbours that are still moving. The neighbour and group lists are fields
 * reused between calls, so a returned list is overwritten by the next call on the same tile.
 * References are set lazily, so Color works even before Awake has run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Gatherable))]
public class Matchable : MonoBehaviour, IPointerDownHandler, IPointerExitHandler, IPointerEnterHandler
{
    /// <summary>
    /// TrySetRefs treats r == null as meaning the tile is not yet initialised.
    /// </summary>
    [System.NonSerialized]
    GlobalRefs r;

    public GoalTile goal;
    GameObject indicatorGO;
    SpriteRenderer indicatorSRend;

    List<Matchable> availMatchableNeighbors = new List<Matchable>();
    List<Matchable> matchingNeighbors = new List<Matchable>();
    List<Matchable> allMatchingMatchables = new List<Matchable>();

    #region Variables SET BY INSPECTOR
    //==============================
    [Header("Set in inspector")]
    public MatchableType matchType;
    public MatchReact matchReact;
    //==============================
    #endregion


    void Awake()
    {
        TrySetRefs();
    }


    /// <summary>
    /// The body runs only while r is null. It takes the global refs from the GoalTile and falls
    /// back to Util.GlobalRefs. matchType and matchReact are reassigned from the components on this
    /// object, replacing any inspector values.
    /// </summary>
    void TrySetRefs(){
        if (r == null)
        {
            goal = GetComponent<GoalTile>();
            r = goal.r;
            if (!r){
                r = Util.GlobalRefs();
            }

            matchType = GetComponent<MatchableType>();
            matchReact = GetComponent<MatchReact>();
            if (!matchReact){Debug.LogWarning("Need match reactor");}

            // get indicator
            var indicatorTrans = transform.Find("IndicatorMesh");
            if (indicatorTrans){
                indicatorGO = indicatorTrans.gameObject;
                indicatorSRend = indicatorGO.GetComponent<SpriteRenderer>();
            }
            if (goal.gatherable == null) { Debug.LogWarning("Need Gatherable "+gameObject.name); }
        }
    }

    #region === DATA

    public ColorType Color()
    {
        TrySetRefs();
        return goal.colorable.color;
    }

    #endregion

    #region === MATCH RELATED FUNCTIONS

    /// <summary>
    /// The release is polled from the mouse in every active Matchable's Update rather than taken
    /// from a pointer-up event. Only a tile with clickStarted set acts on it.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            PointerUp();
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        TryStartClick(true);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Outside the editor, any pointer enter starts a click. In the editor the left button must
        // also be held, so hovering alone does not make groups glow.
        if (!Application.isEditor || Input.GetMouseButton(0))
        {
            TryStartClick(false);
        }
    }

    /// <summary>
    /// Set when a press or drag lands on a matchable group. PointerUp only tries a match while it
    /// is true.
    /// </summary>
    bool clickStarted;

    /// <summary>
    /// Tap down should just bump without sound, dragin is part of the flow, so it should play sound
    /// </summary>
    void TryStartClick(bool tapDown)
    {
        if (!r.movesMG.PlayerCanMove())
        {
            return;
        }
        if (MatchExists())
        {
            r.matchableMG.GlowAll(AllMatchingMatchables());
            clickStarted = true;
        }
        else if (tapDown && goal.bumpShaker)
        {
            goal.bumpShaker.PlayShakeOnceAnimation();
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (clickStarted){
            r.matchableMG.UnGlowAll(AllMatchingMatchables());
            // The flag is cleared 0.1 s later rather than at once, which leaves a short window in
            // which a release after leaving the tile still matches.
            Invoke("ClickNotStarted", 0.1f);
        }
    }

    void ClickNotStarted(){
        clickStarted = false;
    }

    public void PointerUp()
    {
        if (clickStarted)
        {
            // The flag is cleared before the checks, so a release that is refused still ends the
            // click.
            clickStarted = false;
            if (!r.movesMG.PlayerCanMove())
            {
                return;
            }
            if (goal.BeingTargetedByBooster)
            {
                return;
            }

            if (goal.gatherable.Gathering){
                return;
            }

            TryToMatch();
        }
    }

    /// <summary>
    /// Reactions run before this tile is collected, while its position and colour still describe
    /// the matched cell.
    /// </summary>
    public void Matched(){
        matchReact.TryCollectReactions();
        goal.CollectNow();
    }

    public void TryToMatch()
    {
        if (MatchExists())
        {
            r.matchableMG.MakeMatch(AllMatchingMatchables());
        }
    }

    public bool MatchExists()
    {
        if (!Available())
        {
            return false;
        }
        // One matching neighbour is enough, so a pair of tiles already counts as a match.
        if (MatchingNeighbors().Count >= 1)
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// Available as in is not moving and not trapped... Could also be used (and should really) for checking about targeting or if this matchable tile is busy with other things.
    /// </summary>
    public bool Available()
    {
        if (goal.fallable && goal.fallable.Trapped)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns this tile plus every tile reachable through chains of same-colour available
    /// neighbours. Example with red A-B-C in a row and A pressed: A is added, then B adds itself,
    /// then B reaches C and adds it. B's look back at A and C's look back at B stop at the Contains
    /// check.
    /// </summary>
    public List<Matchable> AllMatchingMatchables()
    {
        allMatchingMatchables.Clear();
        allMatchingMatchables.Add(this);
        var matchingNebs = MatchingNeighbors();
        foreach (var neb in matchingNebs)
        {
            neb.TryPropogateToList(allMatchingMatchables);
        }
        return allMatchingMatchables;
    }

    public void TryPropogateToList(List<Matchable> matchables)
    {
        // The Contains check comes first, so a tile's own reused neighbour list is rebuilt only
        // once per flood. It is therefore not cleared while an outer loop is still walking that
        // list.
        if (matchables.Contains(this))
        {
            return;
        }
        if (!Available())
        {
            return;
        }

        matchables.Add(this);
        var matchingNebs = MatchingNeighbors();
        foreach (var neb in matchingNebs)
        {
            neb.TryPropogateToList(matchables);
        }
    }

    public List<Matchable> MatchingNeighbors()
    {
        matchingNeighbors.Clear();
        var avlMatchNebs = AvailableMatchableNeighbors();
        foreach (var neb in avlMatchNebs)
        {
            if (neb.Color() == Color())
            {
                matchingNeighbors.Add(neb);
            }
        }
        return matchingNeighbors;
    }
    /// <summary>
    /// A two-slot buffer handed to MatchableAtNonAlloc so the neighbour scan allocates no array per
    /// call. It is cleared before each scan.
    /// </summary>
    Collider2D[] nonAllocCols = new Collider2D[2];
    List<Matchable> AvailableMatchableNeighbors()
    {
        availMatchableNeighbors.Clear();
        System.Array.Clear(nonAllocCols, 0, nonAllocCols.Length);
        foreach (Vector2 v in LayoutUtil.CardinalsScaled)
        {
            var mblAtPos = TileUtil.MatchableAtNonAlloc(transform.position + (Vector3)v, nonAllocCols);
            // A neighbour counts only if it is neither trapped nor mid-fall, so tiles still
            // dropping into place do not join a group.
            if (mblAtPos && mblAtPos.Available() && !mblAtPos.goal.fallable.Moving)
            {
                availMatchableNeighbors.Add(mblAtPos);
            }
        }
        return availMatchableNeighbors;
    }

    #endregion




    /// <summary>
    /// Called by the targeted fish
    /// </summary>
    /// <param name="type"></param>
    public void TryShowFishTileIndicator(BoostType type)
    {
        // The method leaves the indicator alone while the tile is moving. It skips the sprite
        // assignment when the indicator is already shown with this booster's sprite.
        if (!indicatorGO || !matchType)
        {
            return;
        }
        if (goal.fallable && goal.fallable.Moving){
            return;
        }
        if (indicatorGO.activeSelf && IndicatorSpriteIsAlreadyCorrect(type))
        {
            return;
        }
        indicatorGO.SetActive(true);
        indicatorSRend.sprite = type.IndicatorSprite;
    }

    bool IndicatorSpriteIsAlreadyCorrect(BoostType type)
    {
        if (type.IndicatorSprite == indicatorSRend.sprite)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Called by the targeted fish
    /// </summary>
    public void HideFishTileIndicator()
    {
        // Countdownable tiles keep their indicator visible and only switch it back to the
        // countdown inset sprite. Other tiles restore their normal coloured sprite through
        // MatchableType and then hide the indicator.
        if (matchType is Countdownable)
        {
            indicatorSRend.sprite = r.sprites.CountdownInset;
            return;
        }

        if (!indicatorGO || !indicatorGO.activeSelf)
        {
            return;
        }
        if (matchType)
        {
            matchType.SetNormalSprite(goal.colorable.color);
        }
        indicatorGO.SetActive(false);
    }
}
