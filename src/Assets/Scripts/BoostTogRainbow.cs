/*
 * Drives the two-step paintbrush boost. Activate picks a Basic tile, makes it glow and opens the
 * palette at the tile's current color. SwatchSelected then launches the rainbow fish at that tile
 * with the chosen color and spends the boost. CancelPaintbrush turns the toggle off, ends the
 * tutorial and restores the tile's brightness.
 */
using UnityEngine;

public class BoostTogRainbow : MonoBehaviour
{
	GlobalRefs r;
	Colorable colorable = null;
	Glowable glowable = null;
	[System.NonSerialized]
	public BoosterToggle booster = null;
	GameObject targetTile = null;

	void Awake()
	{
		r = Util.GlobalRefs ();
		booster = GetComponent<BoosterToggle> ();
	}

	public void CancelPaintbrush()
	{
		booster.toggle.isOn = false;
		booster.TurnOffToggle ();
		r.boosterInstructions.CompleteTutorial ();
		if (glowable) {
			glowable.NormalBrightness ();
		}
	}

	public void PaintbrushSelected()
	{
		r.boosterInstructions.ShowTutorialStep (booster.BoostType(), 1);
	}

	public void Activate(GameObject tileGO)
	{
		Basic matchable = tileGO.GetComponent<Basic>();
		if (matchable == null) {
			BumpShakeAnimation bsa = tileGO.GetComponent<BumpShakeAnimation> ();
			if (bsa) {
				bsa.PlayShakeOnceAnimation ();
			}
			return;
		}

		// SwatchSelected reads glowable and targetTile from here, so it needs a tile with both
		// Colorable and Glowable to be chosen first.
		targetTile = tileGO;
		colorable = tileGO.GetComponent<Colorable> ();
		glowable = tileGO.GetComponent<Glowable> ();
		if (colorable && glowable) {
			glowable.GlowOn (1);
            r.paintPalette.ShowPaletteAndHideSwatches(colorable.color);
            r.boosterInstructions.ShowTutorialStep (booster.BoostType(), 2);
		}
	}

	public void SwatchSelected(ColorType color)
	{
		r.boosterInstructions.CompleteTutorial ();
		glowable.NormalBrightness ();
		r.audioPlayer.TryPlayUnitySystemSound (r.audioRefs.FishLeaves, 1, LayoutUtil.PanForWorldPosition (transform.position));
		r.swimFishCreator.LaunchNewFish (SwimmingFish.Type.Boost, r.boosts.RainbowFish, gameObject, targetTile, new Vector2(-3, 6), color);
		booster.InLevelBoostUsed ();
	}
}
