/*
 * Drives one goal piece on the board. Start works out the piece's goal type and its weakness flags
 * from the GameObject's name. A click either aims a selected booster at the piece or plays a
 * shake. Collection runs through CollectInTime, which schedules CollectNow. CollectNow first uses
 * up any counters, then marks the piece collected, retags it and broadcasts "Collected". It then
 * picks either the fly-to-goal animation, whose completion reports to the goal manager, or a local
 * removal effect. Every method reads the shared GlobalRefs in r, which Awake assigns, so nothing
 * here works before Awake has run.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(GoalTileAnimation))]
public class GoalTile : MonoBehaviour, IPointerClickHandler
{
    [System.NonSerialized]
    public GlobalRefs r;

    [Header("Set in Inspector")]
    public TileAnimation tileAnim;
    public GoalTileAnimation goalTileAnim;
    public BumpShakeAnimation bumpShaker;
    public Fallable fallable;
    public Gatherable gatherable;
    public Glowable glowable;
    public Matchable matchable;
    public Colorable colorable;
    public Mermaid mermaid;

    /// <summary>
    /// Assigned only in SetGoalTypeFromGOName, which Start calls, so it has no assigned value until
    /// Start has run.
    /// </summary>
    [System.NonSerialized]
    public GoalType goalType;
    /// <summary>
    /// Guards CollectNow so that a second scheduled collection, for example from two overlapping
    /// CollectInTime calls, does nothing.
    /// </summary>
    public bool collected;
    /// <summary>
    /// Extra hits absorbed before the real collection. TileUrchinSpined starts at 1: its first
    /// CollectNow drops this to 0, sends CollectionAttempted(0) and returns, and the second call
    /// collects the piece.
    /// </summary>
    public int counters;

    public bool nearbyWeak { get; private set; }
    public bool nearbyColorWeak { get; private set; }
    /// <summary>
    /// Copied from goalType.Fishable at the end of SetGoalTypeFromGOName; OnPointerClick uses it to
    /// decide whether a booster may target this piece.
    /// </summary>
    public bool fishable { get; private set; }
    public bool BeingTargetedByBooster { get; set; }
    public bool TargetedBySwimmer { get; set; }

    /// <summary>
    /// Only logs when the animation reference is missing; execution continues, and later calls that
    /// use goalTileAnim are guarded by a null check.
    /// </summary>
    void Awake()
    {
        r = Util.GlobalRefs();
        if (!goalTileAnim)
        {
            Debug.LogWarning("GoalTile " + gameObject.name + " needs animation!");
        }
    }

    /// <summary>
    /// The goal type has to be resolved before the mermaid skin is chosen, because SetSkin receives
    /// it.
    /// </summary>
    void Start()
    {
        SetGoalTypeFromGOName();

        if (mermaid)
        {
            mermaid.mermaidSkin.SetSkin(goalType);
        }
    }

    /// <summary>
    /// There are two modes. With a booster selected, bubbles are ignored silently, and non-fishable
    /// pieces or pieces tagged FishTile shake; otherwise the booster is tried, and success is
    /// stored and shown with a mini bump. With no booster selected, a piece that is not actionable
    /// shakes, and an actionable piece needs nothing further here.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (r.boosterHub.AnyBoosterIsSelected()) // Targeting
        {
            if(goalType == r.goalTypes.Bubble) return;
            if (!fishable || gameObject.tag == "FishTile")
            {
                if (bumpShaker) bumpShaker.PlayShakeOnceAnimation();
                return;
            }
            BeingTargetedByBooster = r.boosterHub.TryActivateBooster(gameObject);
            if (BeingTargetedByBooster)
            {
                if (bumpShaker) bumpShaker.PlayMiniBumpAnimation();
            }
            return;
        }
        
        if (!Actionable()) // Bump Check
        {
            if (bumpShaker) bumpShaker.PlayShakeOnceAnimation();
            return;
        }

    }

    public bool AmCurrentGoal()
    {
        return r.goalMG.IsCurrentGoal(goalType);
    }

    /// <summary>
    /// True when the piece has a Matchable component or is a fish type, a sand dollar (whole or
    /// quarter) or a bubble; every other type is rejected.
    /// </summary>
    public bool Actionable()
    {
        if (matchable) return true;
        if (r.goalTypes.GoalTypeIsFish(goalType)) return true;
        if (goalType == r.goalTypes.SandDollarQuarter) return true;
        if (goalType == r.goalTypes.SandDollar) return true;
        if (goalType == r.goalTypes.Bubble) return true;

        return false;
    }

    /// <summary>
    /// A trapped Fallable skips everything, including the glow. Invoke looks CollectNow up by its
    /// string name, so renaming that method silently stops collection. The glow starts at once,
    /// while collection waits for the delay.
    /// </summary>
    public void CollectInTime(float time)
    {
        if (fallable && fallable.Trapped) return;
        Invoke("CollectNow", time);
        if (glowable) glowable.GlowOn(1f);
    }

    public void CollectNow()
    {
        if (glowable) glowable.NormalBrightness();
        // Each hit while counters remain only decrements the count and notifies other components;
        // the piece is not collected.
        if (counters > 0)
        {
            counters--;
            SendMessage("CollectionAttempted", counters);
            return;
        }
        if (collected) return;
        collected = true;

        if (gameObject)
        {
            // The piece is retagged before the message and before any of the early returns below,
            // so even gathering pieces and FishTile pieces end up tagged OffBoard.
            gameObject.tag = "OffBoard";
            SendMessage("Collected", SendMessageOptions.DontRequireReceiver);

            // Gathering pieces and FishTile-named pieces stop here, after tagging and messaging,
            // so no animation or effect plays for them in this method.
            if (gatherable && gatherable.Gathering) return;
            if (gameObject.name.Contains("FishTile")) return;

            // Current goals fly toward the goal UI. The goal manager is not credited here;
            // ReportGoalCollected is reached through GoalAnimationComplete.
            if (AmCurrentGoal())
            {
                goalTileAnim.TryStep1AnimateToGoals();
                PlayGenericGoalCollectedFX();
                return;
            }
            else if (goalType == r.goalTypes.BabyFish || goalType == r.goalTypes.BabyFishColorful) goalTileAnim.StartSwimOffScreen(false);
            else if (bumpShaker)
            {
                if (bumpShaker) bumpShaker.ShrinkAndDie();
            }
            else Debug.LogWarning(gameObject.name + " Needs a bump shaker.");

            // Reached by every non-goal branch, including baby fish swimming off and the warning
            // case.
            TryPlaySpecialCollectedFX();
        }
    }

    public void GoalAnimationComplete()
    {
        ReportGoalCollected();
    }

    public void ReportGoalCollected()
    {
        r.goalMG.GoalCollected(goalType);
    }

    /// <summary>
    /// Bubbles use the bubble-pop clip and every other piece uses the shell-break clip. The pooled
    /// effect is parented to the current level object.
    /// </summary>
    void PlayGenericGoalCollectedFX()
    {
        if (goalType == r.goalTypes.Bubble) r.audioPlayer.TryPlayLowLatencySound(r.audioRefs.NextBubblePop(), 0.35f, LayoutUtil.PanForWorldPosition(transform.position), 1f, false, 2);
        else r.audioPlayer.TryPlayLowLatencySound(r.audioRefs.NextShellBreak(), 0.5f, LayoutUtil.PanForWorldPosition(transform.position), 0.8f, false, 2);
        r.objectsPool.CreateAndSet(r.prefabs.collectedFX, transform.position, r.levelLoader.currentLevelGO.transform);
    }

    /// <summary>
    /// Chooses the particle colour. Colorable pieces use their own colour; names containing Clam,
    /// Barnacle or Teapot use brown; Urchin names use white. For example, "TileClamshell" gives
    /// brown. Any other piece falls back to the generic effect and sound.
    /// </summary>
    public void TryPlaySpecialCollectedFX()
    {
        Colorable colorable = GetComponent<Colorable>();
        ColorType colorType;

        if (colorable) colorType = colorable.color;
        else if (gameObject.name.Contains("Clam") ||
                 gameObject.name.Contains("Barnacle") ||
                 gameObject.name.Contains("Teapot"))
            colorType = Colors.Brown;
        else if (gameObject.name.Contains("Urchin"))
            colorType = Colors.White;
        else
        {
            PlayGenericGoalCollectedFX();
            return;
        }
        PlayShellBreakFX(colorType.mainColor);
    }

    public void PlayShellBreakFX(Color color)
    {
        // Parents the effect to the tile's grandparent, so the tile must sit at least two levels
        // deep in the hierarchy. The prefab must also contain a child named ShellPop.
        GameObject FX = r.objectsPool.CreateAndSet(r.prefabs.matchablePopFX, transform.position, transform.parent.parent);
        ParticleSystem shellPop = FX.transform.Find("ShellPop").GetComponent<ParticleSystem>();
        var main = shellPop.main;
        // The particle system is stopped, recoloured and replayed so that emission restarts with
        // the new start colour.
        shellPop.Stop();
        main.startColor = color;
        shellPop.Play();
        r.audioPlayer.TryPlayLowLatencySound(r.audioRefs.NextShellBreak(), 0.5f, LayoutUtil.PanForWorldPosition(transform.position), 0.8f, false, 2);
    }

    public void SetNearbyWeak(bool value)
    {
        nearbyWeak = value;
    }

    /// <summary>
    /// Order matters, because many checks use Contains. Exact names are tested before broader
    /// matches: "TileClamshell" becomes Clamshell rather than ClamColorful, "TileNestTopLeft"
    /// becomes Nest while other "TileNest…" names become NestColorful, and "TileBabyFish" becomes
    /// BabyFish while longer names become BabyFishColorful. Only nearbyWeak is reset at the start.
    /// A name that matches nothing logs a warning and leaves goalType unchanged.
    /// </summary>
    public void SetGoalTypeFromGOName()
    {
        nearbyWeak = false;

        if (gameObject.name.Contains("TileBasicBlue")) goalType = r.goalTypes.Blue;
        else if (gameObject.name.Contains("TileBasicGreen")) goalType = r.goalTypes.Green;
        else if (gameObject.name.Contains("TileBasicOrange")) goalType = r.goalTypes.Orange;
        else if (gameObject.name.Contains("TileBasicPurple")) goalType = r.goalTypes.Purple;
        else if (gameObject.name.Contains("TileBasicRed")) goalType = r.goalTypes.Red;
        else if (gameObject.name.Contains("TileBasicYellow")) goalType = r.goalTypes.Yellow;

        else if (gameObject.name.Contains("TilePrismaticBlue")) goalType = r.goalTypes.PrismaticBlue;
        else if (gameObject.name.Contains("TilePrismaticGreen")) goalType = r.goalTypes.PrismaticGreen;
        else if (gameObject.name.Contains("TilePrismaticOrange")) goalType = r.goalTypes.PrismaticOrange;
        else if (gameObject.name.Contains("TilePrismaticPurple")) goalType = r.goalTypes.PrismaticPurple;
        else if (gameObject.name.Contains("TilePrismaticRed")) goalType = r.goalTypes.PrismaticRed;
        else if (gameObject.name.Contains("TilePrismaticYellow")) goalType = r.goalTypes.PrismaticYellow;

        else if (gameObject.name.Contains("Countdown")) goalType = r.goalTypes.Countdown;
        else if (gameObject.name == "TileMermaid1") goalType = r.goalTypes.Mermaid1;
        else if (gameObject.name == "TileMermaid2") goalType = r.goalTypes.Mermaid2;
        else if (gameObject.name == "TileMermaid3") goalType = r.goalTypes.Mermaid3;
        else if (gameObject.name == "TileMermaid4") goalType = r.goalTypes.Mermaid4;
        else if (gameObject.name == "TileMermaid5") goalType = r.goalTypes.Mermaid5;

        else if (gameObject.name == "TileClamshell")
        {
            goalType = r.goalTypes.Clamshell;
            nearbyWeak = true;
        }
        else if (gameObject.name == "TileClamGun")
        {
            goalType = r.goalTypes.ClamGun;
            nearbyWeak = true;
        }
        else if (gameObject.name.Contains("Clam"))
        {
            goalType = r.goalTypes.ClamColorful;
            nearbyColorWeak = true;
        }
        else if (gameObject.name == "TileUrchin")
            goalType = r.goalTypes.Urchin;
        else if (gameObject.name == "TileUrchinSpined")
        {
            goalType = r.goalTypes.UrchinSpined;
            // Gives this urchin one absorbed hit before it is collected (see counters).
            counters = 1;
        }

        else if (gameObject.name == "TileBubble") goalType = r.goalTypes.Bubble;

        else if (gameObject.name == "TileBarnacle")
        {
            goalType = r.goalTypes.Barnacle;
            nearbyWeak = true;
        }
        else if (gameObject.name.Contains("Barnacle"))
        {
            goalType = r.goalTypes.BarnacleColored;
            nearbyColorWeak = true;
        }
        else if (gameObject.name.Contains("Teapot"))
        {
            goalType = r.goalTypes.Teapot;
            nearbyColorWeak = true;
        }
        else if (gameObject.name == "TileTrap") goalType = r.goalTypes.Trap;
        else if (gameObject.name == "TileSeaweed")
        {
            goalType = r.goalTypes.Seaweed;
            nearbyWeak = true;
        }
        else if (gameObject.name == "TileSeaweedGrow")
        {
            // The growing variant maps to the same goal type and weakness as plain seaweed.
            goalType = r.goalTypes.Seaweed;
            nearbyWeak = true;
        }
        else if (gameObject.name == "TileSeaweedMom")
        {
            goalType = r.goalTypes.SeaweedMom;
            nearbyWeak = false;
        }
        else if (gameObject.name == "TileRainbowStar6") goalType = r.goalTypes.RainbowStar6;
        else if (gameObject.name == "TileRainbowStar5") goalType = r.goalTypes.RainbowStar5;
        else if (gameObject.name == "TileRainbowStar4") goalType = r.goalTypes.RainbowStar4;
        else if (gameObject.name == "TileBottleMessage")
        {
            goalType = r.goalTypes.BottleMessage;
            nearbyWeak = true;
        }
        else if (gameObject.name == "TileNestTopLeft" ||
                 gameObject.name == "TileNestTopRight" ||
                 gameObject.name == "TileNestBotLeft" ||
                 gameObject.name == "TileNestBotRight")
        {
            goalType = r.goalTypes.Nest;
            nearbyWeak = true;
        }
        else if (gameObject.name.Contains("TileNest"))
        {
            goalType = r.goalTypes.NestColorful;
            nearbyColorWeak = true;
        }

        else if (gameObject.name == "TileBabyFish") goalType = r.goalTypes.BabyFish;
        else if (gameObject.name.Contains("TileBabyFish")) goalType = r.goalTypes.BabyFishColorful;
        else if (gameObject.name.Contains("TileSandDollar")) goalType = r.goalTypes.SandDollar;
        else if (gameObject.name == "TilePearlOyster")
        {
            goalType = r.goalTypes.PearlOyster;
            nearbyWeak = true;
        }
        else if (gameObject.name == "TilePearl") goalType = r.goalTypes.Pearl;
        else if (gameObject.name.Contains("Portal")) goalType = r.goalTypes.Portal;

        else if (gameObject.name.Contains("FishTilePuffer")) goalType = r.goalTypes.Puffer;
        else if (gameObject.name.Contains("FishTileSwordfish")) goalType = r.goalTypes.Swordfish;
        else if (gameObject.name.Contains("FishTileOctopus")) goalType = r.goalTypes.Octopus;
        else if (gameObject.name.Contains("Beluga"))
        {
            goalType = r.goalTypes.Beluga;
            nearbyWeak = true;
        }
        else if (gameObject.name.Contains("Anemone")) goalType = r.goalTypes.Anemone;

        else Debug.LogWarning("GoalTileType " + gameObject.name + " has wrong name");
        // The UI destination is set only after the type is final, so that the animation targets
        // the correct goal slot.
        fishable = goalType.Fishable;
        if (goalTileAnim)
        {
            goalTileAnim.SetGoalUIDestination();
        }
    }

}
