/*
 * Lets the player pick a colour for the BoostTogRainbow brush from a tray of up to six swatches.
 * ShowPaletteAndHideSwatches must run first: it fetches the shared refs, the brush and this tray's
 * animation. It then shows only the colours in play this level, minus the selected tile's colour,
 * and swaps the booster hub tray out for this one. Each swatch handler and the cancel handler
 * passes the choice to the brush and then swaps the trays back.
 */
using UnityEngine;

public class PaintPalette : MonoBehaviour
{
    GlobalRefs r;

    public GameObject redSwatch, orangeSwatch, yellowSwatch, greenSwatch, blueSwatch, purpleSwatch;

    BoostTogRainbow brush;
    TrayAnimation trayAnim;

    void Init()
    {
        r = Util.GlobalRefs();
        brush = FindObjectOfType<BoostTogRainbow>();
        trayAnim = GetComponent<TrayAnimation>();
    }

    public void ShowPaletteAndHideSwatches(ColorType color)
    {
        // Refs are fetched on every show rather than once, so the brush is whichever
        // BoostTogRainbow FindObjectOfType returns at that moment.
        Init();
        ShowSwatchesInLevel();
        HideSelectedTileSwatch(color);
        this.gameObject.SetActive(true);
        trayAnim.Show();
        r.boosterHub.trayAnimation.Hide();
    }

    public void RedSwatchSelected()
    {
        brush.SwatchSelected(Colors.Red);
        HidePalette();
    }

    public void OrangeSwatchSelected()
    {
        brush.SwatchSelected(Colors.Orange);
        HidePalette();
    }

    public void YellowSwatchSelected()
    {
        brush.SwatchSelected(Colors.Yellow);
        HidePalette();
    }

    public void GreenSwatchSelected()
    {
        brush.SwatchSelected(Colors.Green);
        HidePalette();
    }

    public void BlueSwatchSelected()
    {
        brush.SwatchSelected(Colors.Blue);
        HidePalette();
    }

    public void PurpleSwatchSelected()
    {
        brush.SwatchSelected(Colors.Purple);
        HidePalette();
    }

    public void CancelPaintbrush()
    {
        brush.CancelPaintbrush();
        HidePalette();
    }

    void ShowSwatchesInLevel()
    {
        // Every swatch is hidden first so that swatches left on from an earlier level don't stay
        // visible; only the colours returned for the current level are then turned back on.
        HideAllSwatches();
        foreach (ColorType color in r.matchableMG.MatchableColorsForCurrentLevel())
        {
            SetSwatchTo(color, true);
        }
    }

    void HideAllSwatches()
    {
        foreach (ColorType color in Colors.SixColors)
        {
            SetSwatchTo(color, false);
        }
    }

    void HideSelectedTileSwatch(ColorType color)
    {
        SetSwatchTo(color, false);
    }

    void SetSwatchTo(ColorType swatchOfColor, bool active)
    {
        // A colour outside the six named ones matches no branch and changes nothing.
        if (swatchOfColor == Colors.Red)
        {
            redSwatch.SetActive(active);
        }
        else if (swatchOfColor == Colors.Orange)
        {
            orangeSwatch.SetActive(active);
        }
        else if (swatchOfColor == Colors.Yellow)
        {
            yellowSwatch.SetActive(active);
        }
        else if (swatchOfColor == Colors.Green)
        {
            greenSwatch.SetActive(active);
        }
        else if (swatchOfColor == Colors.Blue)
        {
            blueSwatch.SetActive(active);
        }
        else if (swatchOfColor == Colors.Purple)
        {
            purpleSwatch.SetActive(active);
        }
    }

    void HidePalette()
    {
        // Only the tray animation is hidden here; the palette GameObject itself stays active.
        trayAnim.Hide();
        r.boosterHub.trayAnimation.Show();
    }
}
