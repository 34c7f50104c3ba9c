/*
 * Moves a launched swimmer: it gets an initial push, then each Update pushes it toward its target
 * tile until it is within 0.4 layout units. On arrival it applies an effect chosen by boost type
 * and Type, hides its sprite and destroys itself after a delay. Setup or SetupPrefabType must run
 * before Start, because InitialLaunch reads the launch vector and tType set there. The sprite is
 * rotated along the velocity each physics step and, for non-prefab swimmers, mirrored every 0.075
 * seconds. Once Kill runs, willDie stops all further steering and activation.
 */
using System.Collections.Generic;
using UnityEngine;

public class SwimmingFish : MonoBehaviour {
	private GlobalRefs r;
	public GameObject targetTile;
	/// <summary>
	/// Added to the target's world position for both steering and the arrival check; only the
	/// Narwhal sets it to a nonzero value.
	/// </summary>
	private Vector2 targetOffset = Vector2.zero;
	private Vector2 initialLaunchVector;
	/// <summary>
	/// Set only in SetupPrefabType and used as the search centre when a prefab swimmer's target
	/// disappears.
	/// </summary>
	private Vector3 targetPos;
	private BoostType bType;
	private ColorType sColor;
	private GameObject convertToPrefab;
	public Type tType;
	private Rigidbody2D rb;
	private bool willDie;
	private SpriteRenderer sRend;
	private Transform spriteT;
	private AudioSource aSRC;
	/// <summary>
	/// Scaling by this flips the sign of X on every call, mirroring the sprite back and forth.
	/// </summary>
	private Vector3 flipX = new Vector3(-1, 1, 1);
	private BubbleTrail bubbleTrail;

	public enum Type
	{
		Blast,
		Boost,
		Prefab,
		None
	}

	private void Awake()
	{
		r = Util.GlobalRefs();
		rb = GetComponent<Rigidbody2D>();
		spriteT = transform.Find("sprite");
		sRend = spriteT.GetComponent<SpriteRenderer>();
		aSRC = GetComponent<AudioSource>();
	}

	private void Start()
	{
		TryAddBubbleTrail();
		InitialLaunch();
		if (tType != Type.Prefab)
			InvokeRepeating("FlipSprite", 0.075f, 0.075f);
	}

	private void FixedUpdate()
	{
		OrientToVector();
	}

	private void FlipSprite()
	{
		spriteT.localScale = Vector3.Scale(spriteT.localScale, flipX);
	}

	private void OrientToVector()
	{
		Vector2 localvelocity = transform.InverseTransformDirection(rb.velocity);
		// Atan2(x, y) measures the angle from local up toward the velocity; negating it turns the
		// sprite clockwise, so a velocity of (1, 0) gives -90 degrees and points the sprite's up
		// to the right.
		float angle = -Mathf.Atan2(localvelocity.x, localvelocity.y) * Mathf.Rad2Deg;
		spriteT.localRotation = Quaternion.Euler(0, 0, angle);
		if (bubbleTrail)
			bubbleTrail.transform.localRotation = Quaternion.Euler(0, 0, angle);
	}

	public void Setup(Type newType, GameObject newTarget, BoostType newBType, Vector2 launchVector, ColorType newSColor)
	{
		tType = newType;
		targetTile = newTarget;
		bType = newBType;
		sColor = newSColor;
		initialLaunchVector = launchVector;

		// Only Octopus, Narwhal and RainbowFish get extra setup, but every boost type sets the
		// sprite below.
		if (bType == r.boosts.Octopus)
		{
			sRend.color = sColor.mainColor;
		}
		else if (bType == r.boosts.Narwhal)
		{
			// Shifts the aim point 0.8 layout units down and left.
			targetOffset = new Vector2(-0.8f * LayoutUtil.UnitScale, -0.8f * LayoutUtil.UnitScale);
		}
		else if (bType == r.boosts.RainbowFish)
		{
			SwapNormalTrailWithRainbowTrail();
		}
		sRend.sprite = newBType.SwimmingIcon;
	}

	public void SetupPrefabType(Type newType, GameObject newTarget, GameObject prefab, Sprite swimmerSprite, Vector2 launchVector)
	{
		tType = newType;
		targetTile = newTarget;
		initialLaunchVector = launchVector;
		// Marks the target as claimed; a Slot-tagged object lacking a Slot component gets one
		// added so the flag can be set.
		if (newTarget)
		{
			targetPos = newTarget.transform.position;
			GoalTile goalTileScript = newTarget.GetComponent<GoalTile>();
			if (goalTileScript)
			{
				goalTileScript.TargetedBySwimmer = true;
			}
			else if (newTarget.tag == "Slot")
			{
				Slot slotScript = newTarget.GetComponent<Slot>();
				if(!slotScript)
					slotScript = newTarget.AddComponent<Slot>();
				slotScript.TargetedBySwimmer = true;
			}
			else
			{
				Debug.LogWarning("can't set targeted on " + newTarget.name);
			}
		}

		convertToPrefab = prefab;
		sRend.sprite = swimmerSprite;
	}

	
	private void TryAddBubbleTrail()
	{
		// Prevents adding a second trail if one already exists.
		if (bubbleTrail)
			return;

		GameObject go = Instantiate(r.prefabs.glowTrailFX, transform, false);
		bubbleTrail = go.GetComponent<BubbleTrail>();
	}

	private void SwapNormalTrailWithRainbowTrail()
	{
		// The rainbow trail replaces any existing trail, and OrientToVector rotates whichever
		// trail is stored.
		if (bubbleTrail)
			Destroy(bubbleTrail.gameObject);

		GameObject go = Instantiate(r.prefabs.rainbowTrailFX, transform, false);
		go.transform.localRotation = Quaternion.identity;
		go.transform.localPosition = Vector3.zero;
		go.transform.GetChild(0).localRotation = Quaternion.identity;

		bubbleTrail = go.GetComponent<BubbleTrail>();
	}

	private void InitialLaunch()
	{
		rb.AddForce(initialLaunchVector);
		float pan = LayoutUtil.PanForWorldPosition(transform.position);
		// Prefab swimmers launch silently.
		if (tType != Type.Prefab)
			r.audioPlayer.TryPlayUnitySystemSound(r.audioRefs.FishLeaves, 0.7f, pan, Util.RandomPitch(), false, 1);
	}

	private void Update()
	{
		if (willDie)
			return;

		// If the target is destroyed mid-flight, prefab swimmers look for a new target near the
		// original position and all others die at once.
		if (!targetTile)
		{
			if (tType == Type.Prefab)
				TryFindNewMatchableTarget();
			else
				Kill(0);
		}
		else
		{
			if (TargetIsReached())
				ActivateNow();
			else
				MoveToDestination();
		}
	}

	private void ActivateNow()
	{
		GoalTile goalTileScript = targetTile.GetComponent<GoalTile>();
		if (goalTileScript)
		{
			goalTileScript.BeingTargetedByBooster = false;
		}

		// Boost types are checked before Type, so RainbowFish and Narwhal effects run whatever
		// tType is.
		if (bType == r.boosts.RainbowFish)
		{
			ActivateRainbowFish();
		}
		else if (bType == r.boosts.Narwhal)
		{
			ActivateNarwhal();
		}
		else if (tType == Type.Boost)
		{
			ConvertToFishAndActivateTarget();
		}
		else if (tType == Type.Blast)
		{
			r.blastManager.ConvertTileToBlastFishTile(bType, targetTile);
		}
		else if (tType == Type.Prefab)
		{
			ConvertTargetToPrefabAndBump();
		}
		else if (tType == Type.None)
		{

		}
		
		sRend.gameObject.SetActive(false);
		// The sprite hides immediately, but the object stays for 2 seconds before it is destroyed.
		Kill(2);
	}

	private void ConvertTargetToPrefabAndBump()
	{
		GameObject newTileGO = null;
		if (targetTile.tag == "Slot")
		{
			newTileGO = TileUtil.AddOrReplaceOverlayTileAtSlot(convertToPrefab, targetTile);

			Slot slotScript = targetTile.GetComponent<Slot>();
			if (slotScript)
				slotScript.TargetedBySwimmer = false;
		}
		else
		{
			newTileGO = TileUtil.ConvertTileToTile(convertToPrefab, targetTile, false);
		}

		BumpShakeAnimation bumper = newTileGO.GetComponent<BumpShakeAnimation>();
		if (bumper)
			bumper.PlayBumpAnimation(r.prefabs.smallSparkleShockFX);
	}

	private void Kill(float delay)
	{
		Invoke("DestroyMyself", delay);
		// willDie makes Update return early while the destroy is pending.
		willDie = true;
		if (bubbleTrail)
			bubbleTrail.StopDetachDestruct();
		aSRC.Stop();
	}

	private void ActivateRainbowFish()
	{
		r.boosterHub.ShowBoostPopFX(targetTile.transform, rb.velocity, sColor.mainColor);
		r.audioPlayer.TryPlayUnitySystemSound(r.audioRefs.RainbowFishActivate, 1, LayoutUtil.PanForWorldPosition(transform.position), 1f, false, 2);
		Colorable colorScript = targetTile.GetComponent<Colorable>();
		Matchable matScript = targetTile.GetComponent<Matchable>();
		Octopus octoScript = targetTile.GetComponent<Octopus>();
		BumpShakeAnimation bumper = targetTile.GetComponent<BumpShakeAnimation>();
		// A Matchable tile takes both the color and the goal type, an Octopus takes only the
		// color, and anything else just logs a warning.
		if (colorScript && matScript)
		{
			colorScript.SetNewMatchableColorAndGoalType(sColor);
		}
		else if (colorScript && octoScript)
		{
			octoScript.SetNewOctopusColor(sColor);
		}
		else
		{
			Debug.LogWarning("No Colorable");
		}
		if (bumper)
			bumper.PlayBumpAnimation(null);
	}

	private void ActivateNarwhal()
	{
		GameObject go = Instantiate(r.prefabs.narwhalActivate, targetTile.transform.position, Quaternion.identity, transform.parent);
		go.transform.localScale = Vector3.one;
		NarwhalActivate narwhalScript = go.GetComponent<NarwhalActivate>();
		narwhalScript.SetupTarget(targetTile, r);
	}

	private void ConvertToFishAndActivateTarget()
	{
		if (bType == null)
		{
			Debug.LogWarning("boost type is null");
		}

		bool playExtraAnimationsAndSound = true;

		GameObject newTileGO = r.fishTileMG.ConvertToFishTile(bType, targetTile, sColor, false).gameObject;

		GoalTile goalTileScript = null;
		if (newTileGO)
		{
			goalTileScript = newTileGO.GetComponent<GoalTile>();
		}

		// When one partial swordfish lands, every other partial swordfish in flight is upgraded
		// and sent to the newly created tile; if any are found, the pop effect and collection are
		// skipped here.
		if (bType == r.boosts.SwordfishSidewaysPartial || bType == r.boosts.SwordfishUpwardsPartial)
		{
			GameObject[] swimmingFish = GameObject.FindGameObjectsWithTag("SwimmingFish");
			foreach (var go in swimmingFish)
			{
				SwimmingFish fishScript = go.GetComponent<SwimmingFish>();
				if (fishScript != this && (fishScript.bType == r.boosts.SwordfishSidewaysPartial || fishScript.bType == r.boosts.SwordfishUpwardsPartial))
				{
					fishScript.ReportSwordfishOneLanded(newTileGO);
					playExtraAnimationsAndSound = false;
					r.mapCamera.PlayCameraShakeAnim(rb.velocity);
				}
			}
		}

		if (goalTileScript)
		{
			Fallable fall = newTileGO.GetComponent<Fallable>();
			// Locks the new tile so it doesn't fall while its collection is pending.
			if(fall)
				fall.Locked = true;
			if (playExtraAnimationsAndSound)
			{
				r.boosterHub.ShowBoostPopFX(newTileGO.transform, rb.velocity, null);
				goalTileScript.CollectInTime(0.25f);
			}
		}

		BlastWaver wave = newTileGO.AddComponent<BlastWaver>();
		wave.TryPlayBlastWaveEffect(1);
	}

	public void ReportSwordfishOneLanded(GameObject newTargetTile)
	{
		// Only partial swordfish are upgraded and retargeted; any other type ignores the report.
		if (bType == r.boosts.SwordfishSidewaysPartial)
			bType = r.boosts.SwordfishSideways;
		else if (bType == r.boosts.SwordfishUpwardsPartial)
			bType = r.boosts.SwordfishUpwards;
		else
			return;
		targetTile = newTargetTile;
	}

	private void DestroyMyself()
	{
		Destroy(gameObject);
	}

	private void MoveToDestination()
	{
		if (!targetTile)
			return;
		Vector2 thrustVector = TargetPosWithOffset() - (Vector2)transform.position;
		float thrustMag = 0.7f;
		// Boost swimmers push harder the farther away they are: at 5 units a normal boost gets 5 ×
		// 0.07 + 0.2 = 0.55 and a RainbowFish gets 5 × 0.03 + 0.15 = 0.3, while all other swimmers
		// use a fixed 0.7.
		if (tType == Type.Boost)
		{
			if (bType == r.boosts.RainbowFish)
				thrustMag = DistanceToTargetInLocalUnits() * 0.03f + 0.15f;
			else
				thrustMag = DistanceToTargetInLocalUnits() * 0.07f + 0.2f;
		}

		rb.AddForce(thrustVector.normalized * thrustMag);
	}

	private Vector2 TargetPosWithOffset()
	{
		return (Vector2)targetTile.transform.position + targetOffset;
	}

	private bool TargetIsReached()
	{
		if (!targetTile)
			return false;
		return DistanceToTargetInLocalUnits() < 0.4f;
	}

	private float DistanceToTargetInLocalUnits()
	{
		// Dividing by UnitScale keeps the 0.4 arrival distance the same at any layout scale.
		return Vector2.Distance(transform.position, TargetPosWithOffset()) / LayoutUtil.UnitScale;
	}

	private void TryFindNewMatchableTarget() 
	{
		List<GoalTile> nearbyGoalTiles = new List<GoalTile>();
		TileUtil.UpdateNearbyGoalTiles(nearbyGoalTiles, targetPos);

		foreach (var goalTile in nearbyGoalTiles)
		{
			// Takes the first available matchable in list order; if none is found, the swimmer is
			// killed.
			if (goalTile.matchable && goalTile.matchable.Available())
			{
				targetTile = goalTile.gameObject;
				return;
			}
		}

		Kill(0);
	}
}
