/*
 * Shows a three-row pipes-earned panel and animates its slider and row highlight from a previous
 * pipe level to a new one. SetupAndShow records both levels and draws the starting frame. Once
 * MovedIn is called, the animation starts, and Update advances t from 0 to 1 over about half a
 * second. A previous level of -1 skips the animation and shows the new level at once. Level n (1
 * to 3) uses rowPanelImages[n - 1].
 */
using UnityEngine;
using UnityEngine.UI;

public class FishPiperInfoDialog : MonoBehaviour
{
    [Header("Set!")]
    public Slider progressSlider;
    public GameObject progressArrowGO;
    public Image[] rowPanelImages;

    DialogAnims dialogAnims;
    bool animating;
    /// <summary>
    /// Interpolation fraction between the from and to levels; for example, sliding from 1 to 2 at t
    /// = 0.5 puts the slider at Lerp(0.15, 0.5, 0.5) = 0.325.
    /// </summary>
    float t;
    int slidingFromLevel;
    int slidingToLevel;

    Color activePanelColor = new Color(0.5f, 0.95f, 0.1f);

    void SetRefs()
    {
        dialogAnims = GetComponent<DialogAnims>();
    }

    void Update()
    {
        if (animating)
        {
            UpdateSliderValueAndPanelsColor();
        }
    }

    public void SetupAndShow(int newPipesEarned, int lastPipesEarned = -1)
    {
        SetRefs();

        slidingFromLevel = lastPipesEarned;
        slidingToLevel = newPipesEarned;        

        dialogAnims.Show(false);

        SetInitialState();

    }

    void SetInitialState()
    {
        // Every row goes back to white first, so a highlight left from an earlier showing does not
        // stay lit.
        foreach (Image im in rowPanelImages)
        {
            im.color = Color.white;
        }

        progressArrowGO.SetActive(slidingToLevel > 0);

        // With t at 1, the UpdateSliderValueAndPanelsColor call below draws the final state
        // directly, and TryStartAnimation never starts an animation.
        if (slidingFromLevel == -1)// simply show new level at start
        {
            t = 1;
        }

        UpdateSliderValueAndPanelsColor();
    }

    public void MovedIn()
    {
        TryStartAnimation();
    }

    void UpdateSliderValueAndPanelsColor()
    {
        // Clamping here and clearing animating makes the frame where t reaches 1 the last one
        // drawn.
        if (t >= 1)
        {
            t = 1;
            animating = false;
        }

        progressSlider.value = Mathf.Lerp(SliderValueForLevel(slidingFromLevel), SliderValueForLevel(slidingToLevel), t);

        // Levels 0 and -1 have no row to tint, so the index is guarded.
        if (slidingFromLevel > 0)
        {
            rowPanelImages[slidingFromLevel - 1].color = Color.Lerp(activePanelColor, Color.white, t);
        }

        if (slidingToLevel > 0)
        {
            rowPanelImages[slidingToLevel - 1].color = Color.Lerp(Color.white, activePanelColor, t);
        }

        // Advances at twice the frame time, so a full slide lasts about 0.5 seconds; the increment
        // comes after drawing, so the value drawn this frame is the one from before.
        t += Time.deltaTime * 2;
    }

    void TryStartAnimation()
    {
        if (slidingFromLevel == -1)// if brand new, don't try to animate
        {
            return;
        }

        t = 0;
        animating = true;
    }

    void UpdatePanelColors()
    {
        switch (slidingToLevel)
        {
            case 0:
                progressArrowGO.SetActive(false);
            break;
            case 1:
                progressArrowGO.SetActive(true);
                rowPanelImages[0].color = activePanelColor;
            break;
            case 2:
                progressArrowGO.SetActive(true);
                rowPanelImages[1].color = activePanelColor;
            break;
            case 3:
                progressArrowGO.SetActive(true);
                rowPanelImages[2].color = activePanelColor;
            break;
            default:
                progressArrowGO.SetActive(false);
            break;
        }
    }

    /// <summary>
    /// Values outside the enum, including -1, fall to default and return 0, which is why a
    /// brand-new display starts from an empty slider.
    /// </summary>
    float SliderValueForLevel(int pipesEarned)
    {
        switch ((PipesEarned)pipesEarned)
        {
            case PipesEarned.none:
                return 0;
            case PipesEarned.pipe1:
                return 0.15f;
            case PipesEarned.pipe2:
                return 0.5f;
            case PipesEarned.pipe3:
                return 0.85f;
            default:
                return 0f;
        }
    }
}
