/*
 * Runs a shared darkening overlay that several callers can hold open at once. Each caller is
 * recorded when it calls FadeIn, and FadeOut only starts fading once no caller is left. The
 * sprite-renderer path also sets depth and sorting order and enables a collider that blocks
 * clicks; the UI-image path only fades the image. Update moves the shared fraction t toward 1 or 0
 * and recolours whichever part is fading. A pointer press on the overlay closes the option menu if
 * it is open.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent (typeof (DefaultUIPositionSaver))]
public class DarkScreen : MonoBehaviour, IPointerDownHandler {
	GlobalRefs r;
	BoxCollider2D box;
	bool fadingInSR;
	bool fadingOutSR;
	bool fadingInImage;
	bool fadingOutImage;
	SpriteRenderer spriteRend;
	Image darkImage;
	/// <summary>
	/// Fade fraction shared by both fade paths, so reversing a fade continues from the current
	/// opacity instead of jumping.
	/// </summary>
	float t;

	List<GameObject> wantMeVisable = new List<GameObject> ();

	void Awake () {
		SetRefs ();
	}

	/// <summary>
	/// Safe to call repeatedly: FadeIn calls it in case it runs before Awake, and the collider is
	/// only disabled the first time it is found.
	/// </summary>
	void SetRefs () {
		r = 			Util.GlobalRefs ();
		if (!spriteRend) {
			spriteRend = 	GetComponent<SpriteRenderer> ();
		}
		if (!darkImage) {
			darkImage = 	GetComponent<Image> ();
		}
		if (!box) {
			box = 			GetComponent<BoxCollider2D> ();
			if (box) {
				box.enabled = 	false;
			}
		}
	}

	/// <summary>
	/// Each active fade moves t by twice the frame time, so a full fade takes about half a second,
	/// roughly 30 frames at 60 fps.
	/// </summary>
	void Update () {
		if (fadingInSR) {
			t += Time.deltaTime * 2;
			SetSROpacity ();
			if (t >= 1) {
				fadingInSR = false;
			}
		}
		if (fadingOutSR) {
			t -= Time.deltaTime * 2;
			SetSROpacity ();
			if (t <= 0) {
				fadingOutSR = false;
			}
		}
		if (fadingInImage) {
			t += Time.deltaTime * 2;
			SetImageOpacity ();
			if (t >= 1) {
				fadingInImage = false;
			}
		}
		if (fadingOutImage) {
			t -= Time.deltaTime * 2;
			SetImageOpacity ();
			if (t <= 0) {
				fadingOutImage = false;
				darkImage.enabled = false;
			}
		}
	}

	/// <summary>
	/// A sprite-only overlay counts as enabled only through its collider.
	/// </summary>
	public bool IsEnabled () {
		if (darkImage != null && darkImage.enabled) {
			return true;
		}
		if (box && box.enabled) {
			return true;
		}
		return false;
	}

	public void OnPointerDown(PointerEventData eventData) {
		if (r.optionMenu.gameObject.activeSelf) {
			r.optionMenu.ToggleActive ();
		}
	}

	/// <summary>
	/// The caller is recorded before the Image check, so it stays registered even when no fade
	/// happens.
	/// </summary>
	public void FadeIn (GameObject calledByGO) {
		SetRefs ();
		if (!wantMeVisable.Contains (calledByGO)) {
			wantMeVisable.Add (calledByGO);
		}
		if (!darkImage) {
			Debug.LogWarning ("No Image Found");
			return;
		}
		darkImage.enabled = true;
		fadingInImage = true;
		fadingOutImage = false;
	}

	public void FadeIn (GameObject calledByGO, float zPos, int sortOrder) {
		SetRefs ();
		if (!wantMeVisable.Contains (calledByGO)) {
			wantMeVisable.Add (calledByGO);
		}

		if (!spriteRend) {
			Debug.LogWarning ("No Sprite Renderer Found");
			return;
		}
		spriteRend.sortingOrder = sortOrder;
		transform.localPosition = Vector3.forward * zPos;
		fadingInSR = true;
		fadingOutSR = false;
		if (box) {
			box.enabled = true;
		}
	}
	/// <summary>
	/// A null caller clears every request and forces the fade-out. Otherwise, when two dialogs have
	/// faded in, the first FadeOut keeps the overlay and only the second one fades it. When both
	/// parts exist, the sprite renderer is faded and the image is left as is.
	/// </summary>
	public void FadeOut (GameObject calledByGO) {
		if (calledByGO == null) {
			wantMeVisable.Clear ();
		}
		if (wantMeVisable.Contains (calledByGO)) {
			wantMeVisable.Remove (calledByGO);
		}
		if (wantMeVisable.Count>0) {
			return;
		}

		if (spriteRend) {
			fadingOutSR = true;
			fadingInSR = false;
		} else if (darkImage) {
			fadingOutImage = true;
			fadingInImage = false;
		} else {
			Debug.LogWarning ("need sprite renderer or image.");
		}
		if (box) {
			box.enabled = false;
		}
	}

	/// <summary>
	/// The renderer is switched off at t of zero or below and on otherwise. Its colour goes from
	/// transparent black to solid black as t goes from 0 to 1.
	/// </summary>
	void SetSROpacity () {
		if (t <= 0 && spriteRend.enabled) {
			spriteRend.enabled = false;
		} else if (!spriteRend.enabled) {
			spriteRend.enabled = true;
		}

		spriteRend.color = Color.Lerp (Colors.Black.transColor, Colors.Black.mainColor, t);
	}

	void SetImageOpacity () {
		if (t <= 0 && darkImage.enabled) {
			darkImage.enabled = false;
		} else if (!darkImage.enabled) {
			darkImage.enabled = true;
		}

		darkImage.color = Color.Lerp (Colors.Black.transColor, Colors.Black.mainColor, t);
	}
}
