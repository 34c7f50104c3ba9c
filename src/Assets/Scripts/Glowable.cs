/*
 * Highlights an object with a glow particle effect and by dimming or flashing its colors. In Awake
 * it collects every SpriteRenderer below the object, at any depth, and stores each one's normal
 * color and a half-brightness copy in lists kept in the same order. When there are no sprite
 * renderers, the object's UI Image is tinted instead. FlashFor starts a timed pulse that Update
 * plays each frame, and NormalBrightness ends it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Glowable : MonoBehaviour {

	private GlobalRefs r;

	private Image image;
	private Sprite glowSprite;
	private bool flashing;
	private float flashRemainingTime;

	private ParticleSystem glowParticles;
	private ParticleSystem.MainModule glowParticlesMain;
	private List<SpriteRenderer> sRends = new List<SpriteRenderer>();
	private List<Color> normalColors = new List<Color>();
	private List<Color> dimColors = new List<Color>();
	private Color imageDimColor = new Color(.5f, .5f, .5f, 1);
	private float flashPeriod = .5f;
	private float flashIntensity = .65f;

	void Awake() {
        SetReferences();
	}

    private void SetReferences() {
        if (!r) { r = Util.GlobalRefs(); }
        // With no children and no Image, setup stops here; glowParticles stays null, so GlowOn
        // only logs a warning.
        if (transform.childCount == 0 && !GetComponent<Image>()) { return; }

		PopulateSpriteRends(transform);
		SetDefaultColors();
		
		GameObject glowGO = Instantiate(r.prefabs.glowParticles, transform, false);
		glowGO.transform.localScale = Vector3.one;
		glowParticles = glowGO.GetComponent<ParticleSystem>();
		glowParticlesMain = glowParticles.main;
		glowGO.SetActive(false);

		if (sRends.Count == 0) { 
			image = GetComponent<Image>();
			glowGO.transform.localScale = Vector3.one * 100;
		}
    }

	/// <summary>
	/// Call this again after sprite colors change elsewhere, or NormalBrightness will restore the
	/// old colors; the dim colors always use alpha 1.
	/// </summary>
	public void SetDefaultColors() {
		normalColors.Clear();
        dimColors.Clear();
		foreach (SpriteRenderer s in sRends) {
			normalColors.Add(s.color);
			dimColors.Add(new Color(s.color.r * .5f, s.color.g * .5f, s.color.b * .5f, 1));
		}
    }

    private void PopulateSpriteRends(Transform root) {
        foreach (Transform child in root) {
            SpriteRenderer sRend = child.GetComponent<SpriteRenderer>();
            if (sRend) { sRends.Add(sRend); }
			PopulateSpriteRends(child);
        }
    }

	void Update () {
		if (flashing) {
			UpdateFlashColor();
			CheckForDoneFlashing();
		}
	}

	private void UpdateFlashColor() {
		flashRemainingTime -= Time.deltaTime;
		// Example: FlashFor(2) sets 1.0 s; at 0.75 s remaining, sin(1.5π) = -1, so the dim amount
		// is 1 × 0.65. Abs gives a full pulse every 0.5 s.
		float flashAmt = Mathf.Sin(flashRemainingTime / flashPeriod * Mathf.PI);
		flashAmt = Mathf.Abs(flashAmt) * flashIntensity;
		for (int s = 0; s < sRends.Count; s++) {
			// Skips renderers that have been destroyed; index s matches the color lists because
			// all three were filled in the same order.
			if (sRends[s]) {
				sRends[s].color = Color.Lerp(normalColors[s], dimColors[s], flashAmt);
            }
		}
		if (image) {
			image.color = Color.Lerp(Color.white, imageDimColor, flashAmt);
		}
	}

	private void CheckForDoneFlashing() {
		if (flashRemainingTime <= 0) {
			NormalBrightness();
		}
	}

	public void GlowOn(float intensity) {
		if (glowParticles) {
			glowParticles.gameObject.SetActive(true);
			// The start color is only reassigned when the requested alpha differs from the current
			// one.
			if (intensity != glowParticlesMain.startColor.color.a) {
				glowParticlesMain.startColor = new Color(1, 1, 1, intensity);
			}
		} else {
			Debug.LogWarning("No Glow Particles");
		}
	}

	public void DimOn() {
        for (int s = 0; s < sRends.Count; s++) {
            if (sRends[s]) {
                sRends[s].color = dimColors[s];
            }
        }
        if (image) {
            image.color = imageDimColor;
        }
    }

    public void NormalBrightness() {
		flashing = false;
		flashRemainingTime = 0;
        if (glowParticles) {
            glowParticles.gameObject.SetActive(false);
        }
		for (int s = 0; s < sRends.Count; s++) {
			if (sRends[s]) {
				sRends[s].color = normalColors[s];
            }
		}
		if (image) {
			image.color = Color.white;
		}
    }

	/// <summary>
	/// times counts pulses of 0.5 s each, so FlashFor(3) lasts 1.5 s.
	/// </summary>
	public void FlashFor(float times) {
		flashRemainingTime = times * flashPeriod;
		flashing = true;
    }
}
