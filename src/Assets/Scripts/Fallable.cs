/*
 * Moves a tile to a target local position along an eased curve driven from Update. It also warps
 * it through portals, and it tracks a Trapped flag from the trap lookup and a Locked flag. A move
 * runs only while both flags are false. When a move finishes, the trap status is re-checked, a
 * bounce scaled by the distance plays, and a TileMoved message goes to the object's components.
 */
using UnityEngine;

public class Fallable : MonoBehaviour {
	Vector2 startingPos;
	Coords coords;
	public bool Moving {get;private set;}
	public bool Trapped {get;set;}
	public Vector2 targetLocalPos {get;private set;}
	public bool Locked {get;set;}
	BumpShakeAnimation bumpShaker;
	Portal targetPortal;
	Transform portalColT;
	float t;
	float tSpeed =  		1.0f;
	const float distanceFactor = 2.5f;
	const float flatSpeed = 3f;

	void Awake () {
		bumpShaker = 			GetComponent<BumpShakeAnimation> ();
		targetLocalPos = 		transform.localPosition;
	}
	void Start () {
		UpdateTrapStatus ();
	}
		
	public void StopAndLock () {
		Moving = 		false;
		Locked = 		true;
	}
	public void UnTrapped () {
		Trapped = false;
	}

	void Update () {
		if (Moving) {
			if (!CanMove ()) {
				 Moving = false;
				return;
			}
			t += 				Time.deltaTime * tSpeed ;
			MoveTowardsTargetPos ();
			CheckForDoneMoving ();
		}	
	}
	public void ResetPooledObject () {
		Locked = 			false;
		targetLocalPos = 	transform.localPosition;
	}
	public void TryStartWarpTo (Portal target, Transform targetColT) {
		if (targetPortal) {
			return;
		}
		targetPortal = 		target;
		portalColT = 		targetColT;
		WarpToTargetPortal ();
		if (bumpShaker) {
			bumpShaker.WarpOut ();
		}
	}
	void WarpToTargetPortal () {
		// Locks while reparenting, then unlocks before TryStartMoving. The move into the portal
		// still fails if the tile is Trapped.
		StopAndLock ();
		transform.SetParent (portalColT);
		transform.position = LayoutUtil.PosN(targetPortal.transform.position,0.5f);

		float targetLocalY = 		gameObject.transform.localPosition.y;
		// Reorders the tile among the column's children by its new local y.
		int moveBehindIndex = 		LayoutUtil.SiblingIndexOfLocalY (portalColT, targetLocalY);
		transform.SetSiblingIndex (moveBehindIndex);

		Locked = 			false;
		TryStartMoving (targetPortal.transform.localPosition);
		targetPortal = 		null;
		portalColT =		null;


	}
	public void TryStartMoving (Vector2 newLocalPos) {
		if (!CanMove ()) {
			return;
		}
		ForceStartMoving (newLocalPos);
    }
    public void ForceStartMoving(Vector2 newLocalPos) {
		// A retarget during a move keeps the original start and progress t, so the tile bends
		// toward the new target without restarting.
		if (!Moving) {
			startingPos = 			transform.localPosition;
			t = 					0;
		}
		targetLocalPos = 		newLocalPos;
		// A target equal to the start does nothing and leaves Moving unchanged.
		if (targetLocalPos == startingPos) {
			return;
		}
		Moving = 				true;
		// A shorter move gets a higher speed. A distance of 1 gives 2.5 + 3 = 5.5, so t reaches 1
		// in about 0.18s. A distance of 5 gives 3.5, about 0.29s.
		tSpeed = 				(distanceFactor / Vector2.Distance (startingPos, targetLocalPos)) + flatSpeed;
	}

	void MoveTowardsTargetPos () {
		transform.localPosition = 		Vector2.Lerp (startingPos, targetLocalPos, Util.EaseIn(t));
	}

	void CheckForDoneMoving () {
		if (t >= 1) {
			transform.localPosition = 		targetLocalPos;
			Moving = 						false;
			t = 					0f;

			UpdateTrapStatus ();
			float bounceUnits = 			Vector2.Distance (startingPos, targetLocalPos);
			if (bumpShaker) {
				bumpShaker.PlayBounceOnceAnimation (bounceUnits * 0.14f);
			}

			// Sent to this GameObject's components. DontRequireReceiver means there is no error if
			// none handles it.
			SendMessage ("TileMoved", SendMessageOptions.DontRequireReceiver);
		}
	}

	public bool CanMove () {
		return (!Locked && !Trapped);
	}

	void UpdateTrapStatus () {
		Trapped = 			(bool)TileUtil.TrapAt (transform.position);
	}

	public int SiblingIndexFromBottom () {
		// Counts from the last child. With 5 children, index 4 gives 0 and index 0 gives 4.
		return 			Mathf.Abs (transform.GetSiblingIndex () - (transform.parent.childCount - 1));
	}
	public bool PortalInBelow () {
		int myColumn = LevelLoader.ColumnIndexOfWorldXPos (transform.position.x);
		foreach (Portal p in TileUtil.InPortalsInColumn (myColumn)) {
			// True if any in-portal in this column sits at or below the tile's world y.
			if (p.transform.position.y <= transform.position.y) {
				return true;
			}
		}
		return false;
	}
}
