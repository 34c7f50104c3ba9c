/*
 * Handles a mermaid tile that is collected once it settles at the bottom of its column. Awake adds
 * a hidden puppet child built from a prefab. The bottom check runs 0.5 s after Start, at once on
 * TileMoved, and 0.2 s after UnTrapped. On collection the tile is tagged OffBoard, its static
 * sprite is swapped for the puppet, a sound plays, and GoalTileAnimation takes over.
 */
using UnityEngine;

public class Mermaid : MonoBehaviour
{
    GlobalRefs r;

    GameObject staticSpriteGO;
    GameObject puppetGO;

    [System.NonSerialized]
    public MermaidSkin mermaidSkin;

    [Header("Set in inspector")]
    public Animator headAnimator;
    public Animator tailAnimator;

    Fallable fallable;
    GoalTileAnimation goalTileAnim;

    void Awake()
    {
        r = Util.GlobalRefs();

        goalTileAnim = GetComponent<GoalTileAnimation>();

        staticSpriteGO = transform.Find("sprite").gameObject;
        fallable = GetComponent<Fallable>();

        AddMermaidPuppet();
    }

    void Start()
    {
        Invoke("CheckForReachedBottom", 0.5f);
        RandomizeInitialAnimationStarts();
        SetXOrientation();
    }

    void RandomizeInitialAnimationStarts(){
        if (headAnimator){
            // Each idle loop starts at a random normalised time, so several mermaids do not
            // animate in step.
            headAnimator.Play("idle", 0, Random.value);
        }
        if (tailAnimator){
            tailAnimator.Play("idle", 0, Random.value);
        }
    }

    /// <summary>
    /// Faces the mermaid leftward if they're starting on the right side of the screen
    /// </summary>
    void SetXOrientation(){
        if (transform.position.x > 0){
            // Only the static sprite is flipped. The puppet shown on collection keeps its own
            // scale.
            staticSpriteGO.transform.localScale = new Vector3(-1, 1, 1);
        }
    }


    public void TileMoved()
    {
        CheckForReachedBottom();
    }

    public void UnTrapped()
    {
        Invoke("CheckForReachedBottom", 0.2f);
    }

    void CheckForReachedBottom()
    {
        // All three conditions must hold: the mermaid is not trapped, it is lowest in its column's
        // sibling order, and there is no portal below.
        if (!fallable.Trapped
            && fallable.SiblingIndexFromBottom() == 0
            && !fallable.PortalInBelow())
        {
            Collect();
        }
    }

    void Collect()
    {
        // tag it so it can't be matched and stop monitoring for moves
        gameObject.tag = "OffBoard";

        ReplaceStaticMeshWithPuppetMesh();

        r.audioPlayer.TryPlayUnitySystemSound(
            r.audioRefs.NextMermaidCollected(),
            0.75f,
            LayoutUtil.PanForWorldPosition(transform.position)
        );

        goalTileAnim.SwimmerCollected();
    }

    void ReplaceStaticMeshWithPuppetMesh(){
        staticSpriteGO.SetActive(false);
        puppetGO.SetActive(true);
        // The puppet is moved to the first sibling position under the mermaid.
        puppetGO.transform.SetAsFirstSibling();
    }

    void AddMermaidPuppet(){
        puppetGO = Instantiate(r.prefabs.mermaidPuppet, transform, false);
        puppetGO.name = r.prefabs.mermaidPuppet.name;

        mermaidSkin = puppetGO.GetComponent<MermaidSkin>();
        puppetGO.SetActive(false);
    }
}
