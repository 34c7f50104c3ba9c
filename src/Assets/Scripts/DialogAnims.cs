/*
 * Slides a dialog's "Panel" child in from off-screen left to the centre when Show is called, and
 * out to off-screen right when Hide is called. Update advances t and eases the position between
 * the stored points. Showing fades in one of the dark screens under this GameObject, and hiding
 * releases both. When each slide ends, MovedIn or MovedOut is sent to this object's components,
 * and a hide then deactivates or destroys the object after deactivateAfterDelay.
 */
using UnityEngine;

public class DialogAnims : MonoBehaviour {
	GlobalRefs r;
	Animator animator;
	public bool Exiting {get;private set;}
	bool entering;
	bool wobbled;
	float t;
	Vector3 leftPos;
	Vector3 centerPos;
	Vector3 rightPos;
	Transform panelT;
	[Header ("Set")]
	public float deactivateAfterDelay;	// for removing stuff off screen
	public bool destroyWhenDone;
	public bool wobbles;
    private float spriteScreenDefaultZ;

	void SetRefs () {
		if (!r) {
			r = 					Util.GlobalRefs ();
			panelT = 				transform.Find ("Panel");
			if (panelT) {
				AudioSource audio = panelT.GetComponent<AudioSource> ();
				if (audio && Application.isEditor) {
					Debug.Log ("Remove audiosource from " + gameObject.name + " Panel");
				}
			}
            // Example: a map camera at z = -10 gives 9.9.
            spriteScreenDefaultZ = -r.mapCamera.transform.position.z - 0.1f;
            animator = 				GetComponent<Animator> ();
			if (!animator) {
				animator = 					gameObject.AddComponent<Animator> ();
				animator.runtimeAnimatorController = r.animRefs.dialogPanelControl;
			}
		}
		// Cleared on every setup so each Show can trigger the wobble once.
		wobbled= false;

		if (panelT) {
			float yPos = 				panelT.localPosition.y;
			float zPos = 				panelT.localPosition.z;
			// Off-screen points are 2.2 screen widths away; on a 1080-wide screen that is ±2376.
			leftPos = 					new Vector3(-Screen.width * 2.2f, yPos, zPos);
			centerPos = 				new Vector3(0, yPos, zPos);
			rightPos = 					new Vector3(Screen.width * 2.2f, yPos, zPos);
		}

	}

	void Update () {
		if (entering) {
			t = IncrementFraction (t);
			MoveIn ();
			CheckForMovedIn ();
			if (wobbles) {
				CheckForWobble ();
			}
		} else if (Exiting) {
			t = IncrementFraction (t);
			MoveOut ();
			CheckForMovedOut ();
		}
	}

	/// <summary>
	/// Advances 4.5 per second but at most 0.25 per frame, so a slow frame can't skip the slide;
	/// the result is clamped at 1.
	/// </summary>
	float IncrementFraction (float current) {
		float increment = 		Time.deltaTime * 4.5f;
		increment = 			Mathf.Min (increment, 0.25f);
		current += 				increment;
		return 					Mathf.Min (1, current);
	}

	public void Show (bool showSpriteScreen = false) {
		SetRefs ();
		// Cancels a pending Closed from an earlier hide so a reopened dialog is not deactivated
		// under the player.
		CancelInvoke ();
		entering = 		true;
		Exiting = 		false;
		t = 				0f;
		panelT.transform.localPosition = 		leftPos;
		gameObject.SetActive (true);
		if (showSpriteScreen) {
			r.spriteDarkScreen.FadeIn (gameObject, spriteScreenDefaultZ, 0);
		} else {
			r.uiDarkScreen.FadeIn (gameObject);
		}
		r.audioPlayer.TryPlayUnitySystemSound (r.audioRefs.PanelSlide, 0.5f, -0.5f);
	}

	public void Hide () {
		Hide (true);
	}
	public void HideWithoutAnimation () {
		Hide (false);
	}

	/// <summary>
	/// Releases both dark screens because Show may have used either one.
	/// </summary>
	void Hide (bool withAnim) {
		if (!gameObject.activeInHierarchy || Exiting) {
			return;
		}
		SetRefs ();
		r.dialogMG.DialogClosed ();
		r.uiDarkScreen.FadeOut (gameObject);
		r.spriteDarkScreen.FadeOut (gameObject);
		if (withAnim) {
			t = 				0;
			r.audioPlayer.TryPlayUnitySystemSound (r.audioRefs.PanelSlide, 0.5f, 0.5f);
			entering = 			false;
			Exiting = 			true;
		} else {
			Closed ();
		}
	}

	void MoveIn () {
		panelT.transform.localPosition =	Vector3.Lerp (leftPos, centerPos, Util.EaseOut (t));
	}
	void MoveOut () {
		panelT.transform.localPosition = 	Vector3.Lerp (centerPos, rightPos, Util.SmoothStep (t));
	}

	void CheckForWobble () {
		if (t > 0.8f && !wobbled) {
			wobbled = 					true;
			animator.SetTrigger ("Wobble");
		}
	}

	void CheckForMovedIn () {
		if (t>= 1) {
			entering = false;
			SendMessage ("MovedIn", SendMessageOptions.DontRequireReceiver);
		}
	}

	void CheckForMovedOut () {
		// t stays at 1 while Exiting is true, so Update reaches this every frame; the IsInvoking
		// check schedules Closed only once.
		if (t >= 1 && !IsInvoking ("Closed")) {
			SendMessage ("MovedOut", SendMessageOptions.DontRequireReceiver);
			Invoke ("Closed", deactivateAfterDelay);
			panelT.transform.localPosition = 		leftPos;
		}
	}
	void Closed () {
		if (destroyWhenDone) {
			Destroy (gameObject);
		} else {
			gameObject.SetActive (false);
		}
	}
}
