/*
 * Moves a collected goal tile from the board to its goal counter in the UI, or off the bottom of
 * the screen, by applying forces to the tile's rigidbody. The public entry points prepare the tile
 * and set one of the phase flags. FixedUpdate reads those flags in priority order and applies a
 * lateral push, a homing force or swim steering. Update checks for arrival and calls
 * AnimationCompleted, which notifies the goal and destroys the object. SetGoalUIDestination must
 * run before the homing phases, because with no goalDesT the GoalExists check ends the animation
 * at once.
 */
using UnityEngine;

[RequireComponent(typeof(TileAnimation))]
public class GoalTileAnimation : MonoBehaviour
{
    GlobalRefs r;
    TileAnimation tileAnim;
    Vector3 offScreenGoalDes;
    Transform spriteT;
    BubbleTrail bubbleTrail;
    BumpShakeAnimation goalItembumpShaker;
    /// <summary>
    /// True only during the 0.25 s drop before homing; FixedUpdate checks it before every other
    /// phase flag.
    /// </summary>
    bool fallingBeforeAnimating;
    bool isMermaid;
    AudioSource systemAS;
    BoxCollider2D box;
    float distanceToTarget;
    float distanceFactor;
    Vector2 thrustVector;

    public GoalTile goal { get; private set; }
    public Transform goalDesT { get; private set; }
    public bool animatingToUI { get; private set; }
    public bool swimmingToUI { get; private set; }
    public bool swimmingOffScreen { get; private set; }

    float yDist;

    /// <summary>
    /// Lateral push is min(|dx|, lateralDistCap) * 0.075, so beyond 2.5 units of horizontal
    /// distance the push stops growing.
    /// </summary>
    float lateralDistForceMult = 0.075f;
    float lateralDistCap = LayoutUtil.UnitScale * 2.5f;

    private void Awake()
    {
        goal = GetComponent<GoalTile>();
        if (!goal) Debug.LogWarning("no goal on " + gameObject);
        r = goal.r;
        tileAnim = goal.tileAnim;
        box = GetComponent<BoxCollider2D>();
    }

    void Update()
    {
        // Arrival is checked only in the two homing phases; the off-screen swim ends instead
        // through the delayed DestroyMyself.
        if (animatingToUI || swimmingToUI)
            if (tileAnim.DestinationReached(goalDesT))
                AnimationCompleted();
    }

    void FixedUpdate()
    {
        if (fallingBeforeAnimating) MoveLateralTowardsGoalUI();
        else if (animatingToUI) MoveToGoalUI();
        else if (swimmingToUI) SwimToGoalUI();
        else if (swimmingOffScreen) SwimOffScreen();

        // Shrinking runs only while homing, after that step's movement force.
        if (animatingToUI || swimmingToUI) ScaleDownToUISize();
    }

    public bool AmGoalMovingToUI()
    {
        return animatingToUI || swimmingToUI;
    }

    public void SetGoalUIDestination()
    {
        GoalItemType goalItem = r.goalMG.UIGoalItem(goal.goalType);
        // When no UI item exists for this goal type, goalDesT keeps its previous value, which is
        // null after Reset.
        if (goalItem != null)
        {
            goalItembumpShaker = goalItem.goalGO.GetComponent<BumpShakeAnimation>();
            goalDesT = goalItem.goalGO.transform;
        }
    }

    void MoveLateralTowardsGoalUI()
    {
        if (!GoalExists()) return;

        // Only the direction comes from the sign of dx; the magnitude is computed below.
        thrustVector = goalDesT.position.x < transform.position.x ? Vector2.left : Vector2.right;
        distanceToTarget = Mathf.Abs(goalDesT.position.x - transform.position.x);
        distanceToTarget = Mathf.Min(distanceToTarget, lateralDistCap);
        distanceFactor = distanceToTarget * lateralDistForceMult;

        tileAnim.rb.AddForce(thrustVector * distanceFactor);
    }


    protected void MoveToGoalUI()
    {
        if (!GoalExists()) return;

        yDist = Mathf.Abs(goalDesT.position.y - transform.position.y);
        // Within half a unit vertically, the drag is raised to 6 to slow the tile near the
        // counter. Nothing here lowers it again.
        if (yDist <= 0.5f) tileAnim.rb.drag = 6f;

        // A constant-size push of 0.2 along the velocity-compensated direction to the target.
        tileAnim.rb.AddForce(VelocityCompensatedNormalizedVectorToGoal(goalDesT.position) * 0.2f);
    }
    public void TryStep1AnimateToGoals()
    {
        // Returns without changing any state, so the caller must retry once gathering has ended.
        if (goal.gatherable && goal.gatherable.Gathering) //wait till no longer gathering
        {
            return;
        }
        // Baby fish swim to the UI or away instead of falling first; the sound plays at 0.7
        // volume, panned to the tile's screen position.
        if (goal.goalType == r.goalTypes.BabyFish || goal.goalType == r.goalTypes.BabyFishColorful)
        {
            SwimmerCollected(false);
            r.audioPlayer.TryPlayUnitySystemSound(r.audioRefs.FishLeaves, 0.7f, LayoutUtil.PanForWorldPosition(transform.position), 1.2f, false, 2);

        }
        else
        {
            BasicPrep(0.5f);
            // The pearl starts halfway through its shrink, so it reaches half size in half the
            // steps.
            if (gameObject.name == "TilePearl")
            {
                scaleT = 0.5f;
                ScaleDownToUISize();
            }
            fallingBeforeAnimating = true;
            // After the 0.25 s drop, Step2StartAnimateToUI switches to homing and removes gravity.
            Invoke("Step2StartAnimateToUI", 0.25f);
        }
    }

    void BasicPrep(float gravity)
    {
        if (goal.bumpShaker)
            goal.bumpShaker.StopAnyPositionalAnim();
        // The first child is treated as the sprite. Scaling touches only that child, not the root
        // that carries the rigidbody.
        spriteT = transform.GetChild(0);
        if (box) box.enabled = false;
        tileAnim.MakeAnimatableSetGravity(gravity);
        tileAnim.MoveAbove();
        TryAddBubbleTrail();
        // Restarts the shrink from full size; callers that want a head start set scaleT after this
        // call.
        scaleT = 0f;
    }

    public void Step1ConvertTileToSwimmable(bool mermaid)
    {
        BasicPrep(0);
        if (mermaid)
        {
            scaleT = 0.5f;
            ScaleDownToUISize();
            tileAnim.rb.gravityScale = 0.5f;
        }
    }

    public void SwimmerCollected(bool mermaid = true)
    {
        isMermaid = mermaid;
        Step1ConvertTileToSwimmable(mermaid);
        // Only the goal that is currently tracked flies to the UI; any other goal swims away.
        if (goal.AmCurrentGoal()) Step2StartAnimateToUI();
        else StartSwimOffScreen(mermaid);
    }

    public void RainbowStarCompleted()
    {
        if (goal.AmCurrentGoal())
        {
            TryStep1AnimateToGoals();
        }
        else
        {
            tileAnim.FallAndDie();
        }
    }

    public void StartSwimOffScreen(bool mermaid)
    {
        Step1ConvertTileToSwimmable(mermaid);
        // The target is a random point up to 4 units left or right and 13 units below the tile,
        // whatever happens on the way.
        float offX = transform.position.x + (Random.Range(-4f, 4f)) * LayoutUtil.UnitScale;
        float offY = transform.position.y - 13 * LayoutUtil.UnitScale;
        offScreenGoalDes = new Vector3(offX, offY);
        swimmingOffScreen = true;
        gameObject.tag = "Untagged";
        // The tile is destroyed after 3 s even if it has not reached the off-screen target.
        tileAnim.Invoke("DestroyMyself", 3);
    }

    bool GoalExists()
    {
        if (!goalDesT)
        {
            Debug.LogWarning("No goalDesT " + gameObject.name + " " + Time.time);
            AnimationCompleted();
            return false;
        }
        else return true;
    }

    private void Step2StartAnimateToUI()
    {
        if (isMermaid || goal.goalType == r.goalTypes.BabyFish || goal.goalType ==r.goalTypes.BabyFishColorful) swimmingToUI = true;
        else animatingToUI = true;
        fallingBeforeAnimating = false;
        tileAnim.rb.gravityScale = 0;
    }

    public void AnimationCompleted()
    {
        animatingToUI = false;
        swimmingToUI = false;
        fallingBeforeAnimating = false;
        // The completion callback, sparkle and sound happen only for the current goal; the object
        // is destroyed in every case.
        if (goal.AmCurrentGoal())
        {
            goal.GoalAnimationComplete();
            if (goalItembumpShaker)
                goalItembumpShaker.PlayBumpAnimation(r.prefabs.smallSparkleShockFX);
            r.audioHelper.PlayNextGoalAchievedSound(LayoutUtil.PanForWorldPosition(transform.position));
        }
        // The bubble trail is parented to this tile, so it is handed off before the tile is
        // destroyed.
        if (bubbleTrail) bubbleTrail.StopDetachDestruct();
        Destroy(gameObject);
    }

    public void Reset()
    {
        goalDesT = null;
    }

    float scaleT;
    public void ScaleDownToUISize()
    {
        // scaleT runs from 0 to 1 and maps to a scale from 1 down to 0.5. From 0, swimmers need
        // about 286 physics steps at 0.0035 each; falling tiles need about 58 at 0.0175 each.
        if (scaleT >= 1f) return;
        if (swimmingToUI) scaleT += 0.0035f;
        else scaleT += 0.0175f;

        if (spriteT)
        {
            spriteT.localScale = Vector3.Lerp(Vector3.one, Vector3.one * 0.5f, scaleT);
        }
    }

    #region Movement Methods

    Vector2 VelocityCompensatedNormalizedVectorToGoal(Vector3 goalPos)
    {
        // Adding 90 undoes the -90 offset in RelativeAngleToGoalDestination.
        return Util.DegreeToVector2(VelocityCompensatedAngleToGoal(goalPos, false) + 90f);
    }

    protected void SwimToGoalUI()
    {
        if (!GoalExists()) return;
        TurnSwimmerToGoal(goalDesT.position);
        SwimForwardToGoal(goalDesT.position);
    }

    protected void SwimOffScreen()
    {
        TurnSwimmerToGoal(offScreenGoalDes);
        SwimForwardToGoal(offScreenGoalDes);
    }

    public void TryAddBubbleTrail()
    {
        //if we have one already, don't add a bubble trail
        if (bubbleTrail) return;

        GameObject bubblesGO = r.objectsPool.CreateAndSet(r.prefabs.bubbleTrailParticles, transform.position, transform);
        bubbleTrail = bubblesGO.GetComponent<BubbleTrail>();
        bubblesGO.transform.localScale = Vector3.one * 0.75f;
    }

    void TurnSwimmerToGoal(Vector3 goalPos)
    {
        // A zero position is treated as no target, so turning is skipped.
        if (goalPos == Vector3.zero) return;
        float maxTorque;
        if (isMermaid) maxTorque = 20f;
        else maxTorque = 40f;

        // The turn is capped per step. For example, an angle of 30° becomes 33° and gives 33
        // torque, while a mermaid is capped at 20.
        float idealAngle = VelocityCompensatedAngleToGoal(goalPos, true) * 1.1f;
        float realAngle = Mathf.Min(Mathf.Abs(idealAngle), maxTorque);
        tileAnim.rb.AddTorque(Mathf.Sign(idealAngle) * realAngle);
    }

    void SwimForwardToGoal(Vector3 goalPos)
    {
        const float smallest = 0.02f;
        const float largestForcePossible = 0.05f;
        const float  distForceMult = (0.21f * 0.2f);

        // Example: at a distance of 2, the distance force is 2 * 0.042 = 0.084. At 90° off target,
        // the angle force is 0.5 * 0.05 = 0.025. The smaller value, 0.025, is applied along the
        // tile's up axis.
        float distanceForce = Vector3.Distance(goalPos, transform.position) * distForceMult;

        float angleToGoalDestination = RelativeAngleToGoalDestination(goalPos);
        float angleForce = ((180f - Mathf.Abs(angleToGoalDestination)) / 180f) * largestForcePossible;
        // Facing directly away would give 0, so a floor of 0.02 keeps the tile moving.
        angleForce = Mathf.Max(angleForce, smallest);

        float smallestForce = Mathf.Min(distanceForce, angleForce);
        tileAnim.rb.AddRelativeForce(Vector2.up * smallestForce);
    }

    float VelocityCompensatedAngleToGoal(Vector3 goalPos, bool forSwimmer)
    {
        float veloCom = 0.17f;
        if (forSwimmer) veloCom = 0.27f;
        // Normalizes the rigidbody rotation in place as a side effect, so later angle differences
        // stay bounded.
        tileAnim.rb.rotation = Util.ConstrainDegreesToAngle(tileAnim.rb.rotation);

        float relativeAngle = RelativeAngleToGoalDestination(goalPos);
        // Swimmers that are far off heading, more than 25°, steer on the raw angle.
        if (forSwimmer && Mathf.Abs(relativeAngle) > 25f) return relativeAngle; //don't do vco if going from edge of screen
        // Subtracts part of the velocity's angle to counter drift. For example, a swimmer at 10°
        // with a velocity angle of 20° gets 10 - 5.4 = 4.6°.
        float veloComAngle = relativeAngle - (RelativeVelocityAngle() * veloCom);
        
        return veloComAngle;
    }

    float RelativeVelocityAngle()
    {
        // Atan2(x, y) measures from +y; negating it makes counterclockwise positive, matching the
        // rigidbody rotation.
        float angle = Mathf.Atan2(tileAnim.rb.velocity.x, tileAnim.rb.velocity.y) * Mathf.Rad2Deg;
        angle *= -1;
        float relativeAngle = angle - tileAnim.rb.rotation;
        relativeAngle = Util.ConstrainDegreesToAngle(relativeAngle);
        return relativeAngle;
    }


    float RelativeAngleToGoalDestination(Vector3 goalPos)
    {
        Vector3 diff = goalPos - transform.position;
        float angle = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
        // The 90° offset makes 0 mean straight up, the direction AddRelativeForce pushes in.
        angle -= 90;
        float relativeAngle = angle - tileAnim.rb.rotation;
        relativeAngle = Util.ConstrainDegreesToAngle(relativeAngle);
        return relativeAngle;
    }

    #endregion
}
